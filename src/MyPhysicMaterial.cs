/*
 * Inspector-editable bundle pairing a Unity PhysicMaterial with grip, friction, skid and surface
 * settings for a ground type.
 */
using UnityEngine;

[System.Serializable]
public class MyPhysicMaterial{
    public PhysicMaterial physicMaterial;
    public float grip = 1;
    public float rollingFriction = 0.018f;
    public float staticFriction = 1;
	public bool isSkidMark = false;
	public bool isSkidSmoke = true;
	public bool isDirty = false;
    public CarDynamics.SurfaceType surfaceType;
}
