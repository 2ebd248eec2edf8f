/*
 * Keeps a shadow under the ball each frame: it copies the ball's x and z, pins its own height at
 * 0.1, and resizes its x and z scale with the ball's height.
 */
using UnityEngine;

[System.Serializable]
public class Sombra : MonoBehaviour
{
    public GameObject balon;

    public virtual void Update()
    {
        Vector3 temp = this.transform.position;
        temp.x = balon.transform.position.x;
        this.transform.position = temp;

        Vector3 temp2 = this.transform.position;
        temp2.z = balon.transform.position.z;
        this.transform.position = temp2;

        Vector3 temp3 = this.transform.position;
        temp3.y = 0.1f;
        this.transform.position = temp3;

        if ((balon.transform.position.y > 0))
        {
            Vector3 temp4 = this.transform.localScale;
            // Size grows linearly with height: a ball at y = 11 gives 0.3 + 0.5 = 0.8.
            temp4.z = (0.3f + (balon.transform.position.y / 22f));
            this.transform.localScale = temp4;

            Vector3 temp5 = this.transform.localScale;
            temp5.x = (0.3f + (balon.transform.position.y / 22f));
            this.transform.localScale = temp5;
        }
        else
        {
            // At or below ground level the shadow shrinks to 0.01, so it almost disappears.
            Vector3 temp4 = this.transform.localScale;
            temp4.z = 0.01f;
            this.transform.localScale = temp4;
            Vector3 temp5 = this.transform.localScale;
            temp5.x = 0.01f;
            this.transform.localScale = temp5;
        }
    }

    public virtual void Main()
    {
    }
}
