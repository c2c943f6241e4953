/*
 * The track-rocket pickup: begin launches a pooled track rocket from the car's nose towards the
 * target the car's GameCarFight picks, with the item's attack, and the item is spent.
 */
using UnityEngine;

public class TrackRocketLauncher : PropController
{
	public override bool isReady()
	{
		return true;
	}

	public override void begin()
	{
		GameObject car = getCar();
		GameObject prefab = PrefabSources.GetTrackRocketPrefab();
		GameObject rocket = Pools.obtain(prefab);
		Transform rocketTransform = rocket.transform;
		rocketTransform.position = car.transform.TransformPoint(0.0f, 1.2f, PropData.getBombLocalZ(car.GetComponent<GameCarFightData>().AICarType));
		rocketTransform.rotation = car.transform.rotation;
		rocket.GetComponent<TrackRocket>().launch(prefab, car, chooseTarget(), GetComponent<Weapon>().getProperties().attack);
		gameObject.active = false;
	}

	/// <summary>
	/// Any live car, the nearest ones ahead first; null when there is none.
	/// </summary>
	protected virtual Transform chooseTarget()
	{
		GameCarFight fight = getCar().GetComponent<GameCarFight>();
		return fight != null ? fight.findTargetAnyway() : null;
	}
}
