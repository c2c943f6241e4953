// Stand-in for the vehicle-physics package's Wheel: one wheel of a car and its spin.
using UnityEngine;

public class Wheel : MonoBehaviour
{
    public float radius = 0.35f;

    /// <summary>Spin in radians per second, set by the car's CarController from its speed.</summary>
    public float angularVelocity;

    public void ResetWheel()
    {
        angularVelocity = 0f;
    }
}
