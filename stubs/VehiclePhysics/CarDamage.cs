// Stand-in for the vehicle-physics package's CarDamage (revive and ReviveAllPartsRelation are this project's additions).
using UnityEngine;

public class CarDamage : MonoBehaviour
{
    /// <summary>Body parts that can be knocked loose from the car.</summary>
    public Transform[] parts = new Transform[0];

    Transform[] mParents;
    Vector3[] mPositions;
    Quaternion[] mRotations;

    /// <summary>Remembers where each part sits on the undamaged car.</summary>
    void Awake()
    {
        int n = parts.Length;
        mParents = new Transform[n];
        mPositions = new Vector3[n];
        mRotations = new Quaternion[n];
        for (int i = 0; i != n; ++i)
        {
            mParents[i] = parts[i].parent;
            mPositions[i] = parts[i].localPosition;
            mRotations[i] = parts[i].localRotation;
        }
    }

    /// <summary>Hangs every part back under the object it belonged to.</summary>
    public void ReviveAllPartsRelation()
    {
        for (int i = 0; i != parts.Length; ++i)
        {
            parts[i].parent = mParents[i];
        }
    }

    /// <summary>Makes the car whole again: every part back in place and shown.</summary>
    public void revive()
    {
        ReviveAllPartsRelation();
        for (int i = 0; i != parts.Length; ++i)
        {
            parts[i].localPosition = mPositions[i];
            parts[i].localRotation = mRotations[i];
            parts[i].gameObject.SetActive(true);
        }
    }
}
