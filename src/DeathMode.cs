/*
 * Ends a duel when the player car (driverNo zero or less) has no life left, which counts as a
 * loss, or when every other car has none, which counts as a win.
 */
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
		this.mAllGameCarFightData.Add(car.GetComponent<GameCarFightData>());
	}

	public bool CheckGameOver()
	{
		bool gameOver = false;
		bool allOpponentsDestroyed = true;
		foreach (GameCarFightData carData in this.mAllGameCarFightData)
		{
			if (carData.driverNo <= 0)
			{
				if (carData.life <= 0f)
				{
					gameOver = true;
					this.success = false;
				}
			}
			else if (carData.life > 0f)
			{
				allOpponentsDestroyed = false;
			}
		}
		// This check runs after the loop, so a win overrides a player death in the same frame.
		// With no opponents registered, the duel is won at once.
		if (allOpponentsDestroyed)
		{
			this.success = true;
			gameOver = true;
		}
		return gameOver;
	}
}
