using UnityEngine;

[System.Serializable]
public class Cam : MonoBehaviour
{
    /// <summary>
    /// True during the intro; PartidoManager clears it at kickoff.
    /// </summary>
    public bool inicio = true;
}
