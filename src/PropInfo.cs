/*
 * Holds fixed tables of prop names and per-prop numbers and answers lookups by prop type. Each
 * Info row starts with its type. The getters scan the rows for a matching type and return one
 * column, or 0 when no row matches. getPropPropery builds a type-keyed dictionary on first use
 * from Info plus extra types that are not in the table, then scales the attack by the current
 * level's factor.
 */
using System.Collections.Generic;

public class PropInfo
{
	/// <summary>
	/// Indexed by type minus one, so type 1 maps to the first entry.
	/// </summary>
	private static readonly string[] PropName = new string[]
	{
		"Spine",
		"NONE",
		"Destroyer",
		"PUSH Lift",
		"Spike",
		"NONE",
		"NONE",
		"NONE",
		"NONE",
		"Punk",
		"Thick",
		"Shovel",
		"PUSH",
		"Saw",
		"Big Saw",
		"Saw Wing",
		"NONE",
		"NONE",
		"Saw Wing2",
		"Push 2",
		"Bumper2"
	};

	/// <summary>
	/// Columns read by the getters: 0 is the type, 1 the unlock player level, 2 the coin price, 3
	/// the pearl price, 4 and 5 are passed to PropProperties, 6 the life display and 7 the attack
	/// display.
	/// </summary>
	private static readonly int[][] Info = new int[][]
	{
		new int[]
		{
			21,
			3,
			1500,
			15,
			50,
			10,
			1,
			1
		},
		new int[]
		{
			10,
			7,
			5000,
			50,
			55,
			14,
			2,
			2
		},
		new int[]
		{
			12,
			10,
			7500,
			80,
			60,
			18,
			3,
			3
		},
		new int[]
		{
			14,
			11,
			10000,
			100,
			80,
			22,
			4,
			4
		},
		new int[]
		{
			13,
			14,
			15000,
			150,
			80,
			22,
			4,
			4
		},
		new int[]
		{
			19,
			17,
			20000,
			200,
			80,
			14,
			4,
			4
		},
		new int[]
		{
			11,
			20,
			25000,
			250,
			100,
			24,
			5,
			5
		},
		new int[]
		{
			15,
			22,
			31250,
			320,
			90,
			15,
			5,
			5
		},
		new int[]
		{
			4,
			25,
			50000,
			500,
			120,
			30,
			8,
			7
		},
		new int[]
		{
			16,
			28,
			43750,
			450,
			100,
			20,
			6,
			7
		},
		new int[]
		{
			20,
			32,
			60000,
			600,
			110,
			32,
			7,
			7
		},
		new int[]
		{
			1,
			36,
			65000,
			650,
			120,
			36,
			8,
			8
		},
		new int[]
		{
			3,
			37,
			100000,
			1000,
			90,
			30,
			5,
			8
		}
	};

	private static Dictionary<int, PropProperties> AllPropProperty;

	/// <summary>
	/// Built lazily on first lookup. Dictionary.Add throws on a repeated key, so the types added
	/// after the loop (5 to 9, 17 and 18) must not appear in Info's first column; none of them
	/// does.
	/// </summary>
	private static void init()
	{
		if (PropInfo.AllPropProperty == null)
		{
			PropInfo.AllPropProperty = new Dictionary<int, PropProperties>();
			for (int i = 0; i < PropInfo.Info.Length; i++)
			{
				int[] prop = PropInfo.Info[i];
				PropInfo.AllPropProperty.Add(prop[0], new PropProperties(prop[0], prop[4], prop[5]));
			}
			PropInfo.AllPropProperty.Add(5, new PropProperties(5, 40f, 5f));
			PropInfo.AllPropProperty.Add(6, new PropProperties(6, 50f, 5f));
			PropInfo.AllPropProperty.Add(7, new PropProperties(7, 40f, 5f));
			PropInfo.AllPropProperty.Add(8, new PropProperties(8, 50f, 50f));
			PropInfo.AllPropProperty.Add(9, new PropProperties(9, 40f, 40f));
			PropInfo.AllPropProperty.Add(18, new PropProperties(18, 40f, 5f));
			PropInfo.AllPropProperty.Add(17, new PropProperties(17, 120f, 5f));
		}
	}

	public static string GetPropName(int type)
	{
		// A type below 1 or above 21 throws IndexOutOfRangeException.
		return PropInfo.PropName[type - 1];
	}

	public static int GetPropAttackDisplay(int type)
	{
		for (int i = 0; i < PropInfo.Info.Length; i++)
		{
			int[] prop = PropInfo.Info[i];
			if (prop[0] == type)
			{
				return prop[7];
			}
		}
		return 0;
	}

	public static int GetPropLifeDisplay(int type)
	{
		for (int i = 0; i < PropInfo.Info.Length; i++)
		{
			int[] prop = PropInfo.Info[i];
			if (prop[0] == type)
			{
				return prop[6];
			}
		}
		return 0;
	}

	public static int getPropCoinPrice(int type)
	{
		for (int i = 0; i < PropInfo.Info.Length; i++)
		{
			int[] prop = PropInfo.Info[i];
			if (prop[0] == type)
			{
				return prop[2];
			}
		}
		return 0;
	}

	public static int getPropPearlPrice(int type)
	{
		for (int i = 0; i < PropInfo.Info.Length; i++)
		{
			int[] prop = PropInfo.Info[i];
			if (prop[0] == type)
			{
				return prop[3];
			}
		}
		return 0;
	}

	public static int getPropUnlockPlayerLevel(int type)
	{
		for (int i = 0; i < PropInfo.Info.Length; i++)
		{
			int[] prop = PropInfo.Info[i];
			if (prop[0] == type)
			{
				return prop[1];
			}
		}
		return 0;
	}

	public static PropProperties getPropPropery(int type)
	{
		PropInfo.init();
		// The indexer throws KeyNotFoundException for a type that is in neither Info nor the extra
		// entries, such as 2.
		PropProperties propProperties = PropInfo.AllPropProperty[type];
		propProperties.attack = propProperties.attack * LevelDataContainer.getLevelPropAttackFactor(GlobalManager.getLevelNo());
		return propProperties;
	}
}
