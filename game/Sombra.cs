using UnityEngine;

[System.Serializable]
public class Sombra : MonoBehaviour
{
    public GameObject balon;

    /// <summary>
    /// Follows the ball on x and z and sits just above the ground at y = 0.1.
    /// </summary>
    public virtual void Update()
    {
        float fx = balon.transform.position.x;
        Vector3 temp = this.transform.position;
        temp.x = fx;
        this.transform.position = temp;

        float fz = balon.transform.position.z;
        Vector3 temp2 = this.transform.position;
        temp2.z = fz;
        this.transform.position = temp2;

        float fy = 0.1f;
        Vector3 temp3 = this.transform.position;
        temp3.y = fy;
        this.transform.position = temp3;

        // Size grows with the ball's height: at y = 11 the scale is 0.3 + 0.5 = 0.8.
        if ((balon.transform.position.y > 0))
        {
            float f = (0.3f + (balon.transform.position.y / 22f));
            Vector3 temp4 = this.transform.localScale;
            temp4.z = f;
            this.transform.localScale = temp4;

            float f1 = (0.3f + (balon.transform.position.y / 22f));
            Vector3 temp5 = this.transform.localScale;
            temp5.x = f1;
            this.transform.localScale = temp5;
        }
        else
        {
            float f = 0.01f;
            Vector3 temp4 = this.transform.localScale;
            temp4.z = f;
            this.transform.localScale = temp4;
            float f1 = 0.01f;
            Vector3 temp5 = this.transform.localScale;
            temp5.x = f1;
            this.transform.localScale = temp5;
        }
    }

    public virtual void Main()
    {
    }
}
