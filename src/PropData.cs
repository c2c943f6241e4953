/*
 * Launch data of the pickup items per car type.
 */
public class PropData
{
	/// <summary>
	/// Bombs and rockets leave from the car's nose: the local z at which the car type mounts its
	/// spike.
	/// </summary>
	public static float getBombLocalZ(int carType)
	{
		return CarEquipDataContainer.GetCarEquipData(carType).spike.row1.z;
	}
}
