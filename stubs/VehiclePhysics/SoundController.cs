// Stand-in for the vehicle-physics package's SoundController (CloseAllSound is this project's addition).
using UnityEngine;

public class SoundController : MonoBehaviour
{
    /// <summary>Silences the car: stops every sound source on it and its parts.</summary>
    public void CloseAllSound()
    {
        foreach (AudioSource source in GetComponentsInChildren<AudioSource>())
        {
            source.Stop();
        }
    }
}
