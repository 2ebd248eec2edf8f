/*
 * Shows a short banner ad when this component starts, chosen by the build index of the scene
 * loaded at that moment: at the bottom for 5 seconds in scenes 0 and 1, at the top for 2 seconds
 * in scenes 5 to 8, and otherwise only hidden and disabled. Start is a coroutine so it can wait
 * between showing and hiding.
 */
using UnityEngine;
using System.Collections;

public class AdvertisementManager : MonoBehaviour 
{

    // Use this for initialization
    IEnumerator Start()
    {
        // The object survives later scene loads, but Unity calls Start once per component, so the
        // scene check runs only for the scene where this first started.
        DontDestroyOnLoad(this.gameObject);
        DontDestroyOnLoad(this);

        if (Application.loadedLevel == 1 || Application.loadedLevel == 0)
        {
            // Setup must come before EnableAds and ShowAds; the later branches rely on this same
            // order.
            AdvertisementHandler.Instantiate("YOUR_AD_PUBLISHER_ID", 
                                              AdvertisementHandler.AdvSize.BANNER, 
                                              AdvertisementHandler.AdvOrientation.HORIZONTAL, 
                                              AdvertisementHandler.Position.BOTTOM, 
                                              AdvertisementHandler.Position.CENTER_HORIZONTAL, 
                                              false, 
                                              AdvertisementHandler.AnimationInType.SLIDE_IN_LEFT, 
                                              AdvertisementHandler.AnimationOutType.SLIDE_OUT_RIGHT, 
                                              AdvertisementHandler.LevelOfDebug.NONE);
            AdvertisementHandler.EnableAds();
            AdvertisementHandler.ShowAds();
            
            // WaitForSeconds uses scaled time, so a Time.timeScale of 0 would keep the banner up.
            yield return new WaitForSeconds(5);

            AdvertisementHandler.HideAds();
            AdvertisementHandler.DisableAds();
        }
        else if (Application.loadedLevel == 5 || Application.loadedLevel == 6 || 
                 Application.loadedLevel == 7 || Application.loadedLevel == 8)
        {
            AdvertisementHandler.Instantiate("YOUR_AD_PUBLISHER_ID", 
                                              AdvertisementHandler.AdvSize.BANNER, 
                                              AdvertisementHandler.AdvOrientation.HORIZONTAL, 
                                              AdvertisementHandler.Position.TOP, 
                                              AdvertisementHandler.Position.CENTER_HORIZONTAL, 
                                              false, 
                                              AdvertisementHandler.AnimationInType.SLIDE_IN_LEFT, 
                                              AdvertisementHandler.AnimationOutType.SLIDE_OUT_RIGHT, 
                                              AdvertisementHandler.LevelOfDebug.NONE);
            AdvertisementHandler.EnableAds();
            AdvertisementHandler.ShowAds();
            
            yield return new WaitForSeconds(2);
            
            AdvertisementHandler.HideAds();
            AdvertisementHandler.DisableAds();
        }
        else
        {
            // These scenes only hide and disable, with no Instantiate call first.
            AdvertisementHandler.HideAds();
            AdvertisementHandler.DisableAds();
        }
    }
}
