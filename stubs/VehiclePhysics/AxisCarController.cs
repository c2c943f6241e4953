// Stand-in for the vehicle-physics package's AxisCarController: drives the car from the input axes.
using UnityEngine;

public class AxisCarController : CarController
{
    protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput,
        out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear)
    {
        float vertical = Input.GetAxis("Vertical");
        throttleInput = Mathf.Clamp01(vertical);
        brakeInput = Mathf.Clamp01(-vertical);
        steerInput = Mathf.Clamp(Input.GetAxis("Horizontal"), -1f, 1f);
        handbrakeInput = 0f;
        clutchInput = 0f;
        startEngineInput = true;
        targetGear = drivetrain != null ? drivetrain.gear : 0;
    }
}
