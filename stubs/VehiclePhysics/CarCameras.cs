// Stand-in for the vehicle-physics package's CarCameras: the chase camera rig, run through this project's CarCameraFSM.
using UnityEngine;

public class CarCameras : MonoBehaviour
{
    public Transform target;
    public float distance = 6f;
    public float height = 2.5f;
    public float yawAngle = 0f;
    public float pitchAngle = 0f;
    public float heightDamping = 2f;
    public float rotationDamping = 3f;

    CarCameraFSM mCameraFSM;

    /// <summary>After the cars have moved, places this camera behind and above the target.</summary>
    void LateUpdate()
    {
        if (target == null)
        {
            return;
        }
        if (mCameraFSM == null)
        {
            mCameraFSM = new CarCameraFSM(this);
            mCameraFSM.setCamera(transform);
        }
        mCameraFSM.setTarget(target);
        mCameraFSM.update();
    }
}
