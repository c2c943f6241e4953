using UnityEngine;

/// <summary>
/// The race's start and finish line, a trigger box across the track at the patrol path's first
/// point: each car crossing it has race mode count its lap, and finish once its laps are done.
/// </summary>
public class FinishLine : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        GameObject car = MonoUtils.fetchRigidbodyObjectFromParent(other.gameObject);
        if (car != null && car.GetComponent<GameCarFightData>() != null)
        {
            Mode.INSTANCE.checkFinishRace(car);
        }
    }
}
