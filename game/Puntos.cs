/*
 * Holds a public integer score field; Start and Main do nothing.
 */
using UnityEngine;

[System.Serializable]
public class Puntos : MonoBehaviour
{
    public int puntos;

    public virtual void Start()
    {
    }

    public virtual void Main()
    {
    }
}
