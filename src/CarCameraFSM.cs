/*
 * Runs one camera state at a time: ChangeState calls exit on the old state and enter on the new
 * one, and update executes the current state. Target, camera and view-change requests always go to
 * the look-forward state, whichever state is current.
 */
using UnityEngine;

// 相机状态机
public class CarCameraFSM
{
    private CarCameraState mLookForward;
    private CarCameraState mCurrentState;
    private CarCameras mCarCameras;

    public CarCameraFSM(CarCameras carCameras)
    {
        mCarCameras = carCameras;
        mLookForward = new CarCameraStateLookForward();
        ChangeState(mLookForward);
    }

    public void update()
    {
        if (mCurrentState != null)
        {
            // The state reads both transforms, so setTarget and setCamera must be called before
            // the first update.
            mCurrentState.excute(mCarCameras);
        }
    }

    public void ChangeState(CarCameraState state)
    {
        if (mCurrentState != null)
        {
            mCurrentState.exit(mCarCameras);

        }
        mCurrentState = state;
        if (mCurrentState != null)
        {
            mCurrentState.enter(mCarCameras);
        }
    }

    public void changeView()
    {
        mLookForward.changeView();
    }

    public void setTarget(Transform target)
    {
        mLookForward.targetTransform = target;
    }

    public void setCamera(Transform camera)
    {
        mLookForward.cameraTransform = camera;
    }
}
