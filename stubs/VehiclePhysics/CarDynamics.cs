// Stand-in for the vehicle-physics package's CarDynamics: only its ground surface kinds are used here.
using UnityEngine;

public class CarDynamics : MonoBehaviour
{
    public enum SurfaceType
    {
    }
}
