using UnityEngine;

/// <summary>
/// Holds the callback type through which a computer-driven car's Weapons reports each armed
/// pickup's GameObject.
/// </summary>
public class WeaponLauncherMgr
{
	public delegate void SetPropCallBack(GameObject prop);
}
