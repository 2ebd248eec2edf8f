using UnityEngine;

[System.Serializable]
public class Suena : MonoBehaviour
{
    public virtual void Update()
    {
        if ((Global.opciones[1] == 1))
            this.gameObject.active = true;
        else
            this.gameObject.active = false;
    }

    public virtual void Main()
    {
    }
}
