/*
 * Each frame mutes this object's audio unless Global.opciones[1] equals 1.
 */
using UnityEngine;

[System.Serializable]
public class Suena : MonoBehaviour
{
    public virtual void Update()
    {
        if ((Global.opciones[1] == 1))
            this.audio.mute = false;
        else
            this.audio.mute = true;
    }

    public virtual void Main()
    {
    }
}
