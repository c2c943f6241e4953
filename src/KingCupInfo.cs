using UnityEngine;

/// <summary>
/// 口盅的信息
/// </summary>
public class KingCupInfo
{
	/// <summary>
	/// 口盅将要瞄准的目标点
	/// </summary>
	public Vector3 mDestination;
	public KingCupInfo ()
	{
	}
}
