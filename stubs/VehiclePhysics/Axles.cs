// Stand-in for the vehicle-physics package's Axles: a car's front and rear axles and all its wheels.
using System.Collections.Generic;
using UnityEngine;

public class Axles : MonoBehaviour
{
    public Axle frontAxle = new Axle();
    public Axle rearAxle = new Axle();
    public Wheel[] allWheels;

    /// <summary>Unless allWheels is given, it is gathered from the wheels set on the two axles.</summary>
    void Awake()
    {
        if (allWheels == null || allWheels.Length == 0)
        {
            List<Wheel> wheels = new List<Wheel>();
            foreach (Wheel wheel in new Wheel[] { frontAxle.leftWheel, frontAxle.rightWheel, rearAxle.leftWheel, rearAxle.rightWheel })
            {
                if (wheel != null)
                {
                    wheels.Add(wheel);
                }
            }
            allWheels = wheels.ToArray();
        }
    }
}
