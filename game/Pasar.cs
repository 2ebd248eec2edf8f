/*
 * Stretches Fondo over the whole screen at a 0.85 time scale, then after one second moves from
 * scene 0 to scene 1.
 */
using UnityEngine;
using System.Collections;

public class Pasar : MonoBehaviour
{
    // Use this for initialization
   public virtual IEnumerator Start (){
            Time.timeScale = .85f;
            Rect r = GameObject.Find ("Fondo").guiTexture.pixelInset;
            r.width = Screen.width;
            GameObject.Find ("Fondo").guiTexture.pixelInset = r;
            r = GameObject.Find ("Fondo").guiTexture.pixelInset;
            r.height = Screen.height;
            GameObject.Find ("Fondo").guiTexture.pixelInset = r;
            // WaitForSeconds counts scaled time, so at 0.85 this lasts about 1.18 real seconds.
            yield return new WaitForSeconds(1);
            if (Application.loadedLevel == 0) Application.LoadLevel(1);
       }

  public virtual void  Main (){}
}
