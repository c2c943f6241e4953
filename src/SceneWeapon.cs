/*
 * A weapon item lying in the arena. The first live car that drives into its trigger takes it as a
 * pickup (Weapons.arm); when that is the player's car, Msg_PlayerPickUpWeapon shows its icon. The
 * item is then gone.
 */
using UnityEngine;

public class SceneWeapon : MonoBehaviour
{
	public Weapons.WeaponType weaponType;

	void OnTriggerEnter(Collider other)
	{
		GameObject car = MonoUtils.fetchRigidbodyObjectFromParent(other.gameObject);
		if (car == null)
		{
			return;
		}
		GameCarFightData data = car.GetComponent<GameCarFightData>();
		Weapons weapons = car.GetComponent<Weapons>();
		if (data == null || weapons == null || data.life <= 0.0f)
		{
			return;
		}
		weapons.arm(weaponType, true);
		if (data.isPlayer())
		{
			Message message = default(Message);
			message.what = Message.Msg_PlayerPickUpWeapon;
			message.value1 = Weapons.transfer(weaponType);
			MessageControllCentercs.getInstance().sendMessage(message);
		}
		gameObject.active = false;
		Destroy(gameObject);
	}
}
