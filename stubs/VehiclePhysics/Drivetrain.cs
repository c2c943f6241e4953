// Stand-in for the vehicle-physics package's Drivetrain (mCarBasicProperties is this project's addition).
using UnityEngine;

public class Drivetrain : MonoBehaviour
{
    /// <summary>Ratio per gear: 0 reverse, 1 neutral, 2 first.</summary>
    public float[] gearRatios = { -3.4f, 0f, 3.4f };
    public int gear = 1;

    /// <summary>The car's limits, shared with its GameCarFightData; CarController reads the top speed from it.</summary>
    [HideInInspector]
    public CarBasicProperties mCarBasicProperties;
}
