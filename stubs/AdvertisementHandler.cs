// Stand-in for the ad-banner plug-in, which can't be had here: it calls no network and only keeps what
// it was asked, so that a run can tell.
public static class AdvertisementHandler
{
    public enum AdvSize { BANNER }
    public enum AdvOrientation { HORIZONTAL }
    public enum Position { TOP, BOTTOM, CENTER_HORIZONTAL }
    public enum AnimationInType { SLIDE_IN_LEFT }
    public enum AnimationOutType { SLIDE_OUT_RIGHT }
    public enum LevelOfDebug { NONE }

    public static bool Made;
    public static Position VerticalPosition;
    public static bool Enabled;
    public static bool Shown;

    public static void Instantiate(string publisherId, AdvSize size, AdvOrientation orientation, Position vertical,
        Position horizontal, bool test, AnimationInType animationIn, AnimationOutType animationOut, LevelOfDebug debug)
    {
        Made = true;
        VerticalPosition = vertical;
    }

    public static void EnableAds() { Enabled = true; }
    public static void DisableAds() { Enabled = false; }
    public static void ShowAds() { Shown = true; }
    public static void HideAds() { Shown = false; }
}
