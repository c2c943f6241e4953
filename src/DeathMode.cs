using System.Collections.Generic;
using UnityEngine;

public class DeathMode
{
	public const int Success_State = 1;

	public const int Failure_State = 0;

	private List<GameCarFightData> mAllGameCarFightData;

	public bool success;

	public DeathMode()
	{
		this.mAllGameCarFightData = new List<GameCarFightData>();
	}

	public void addCar(GameObject car)
	{
		GameCarFightData component = car.GetComponent<GameCarFightData>();
		this.mAllGameCarFightData.Add(component);
	}

	public bool CheckGameOver()
	{
		bool result = false;
		bool flag = true;
		foreach (GameCarFightData current in this.mAllGameCarFightData)
		{
			if (current.driverNo <= 0)
			{
				if (current.life <= 0f)
				{
					result = true;
					this.success = false;
				}
			}
			else if (current.life > 0f)
			{
				flag = false;
			}
		}
		if (flag)
		{
			this.success = true;
			result = true;
		}
		return result;
	}
}
