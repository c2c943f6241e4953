// Stand-in for the vehicle-physics package's Axle: the two wheels of one axle.
using System;

[Serializable]
public class Axle
{
    public Wheel leftWheel;
    public Wheel rightWheel;
}
