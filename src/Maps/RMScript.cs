using RandomMaps;

public partial class RMScript : RandomMap
{
	public enum mapLoaderGameModeTypes { Standard }

	/// <summary>
	/// Gold constraint is twice the stone one, so a stone distance of 7 gives gold 14.
	/// </summary>
	private const float cStartingResourcesGoldVsStone = 2.0f;

	private int[] mapSizeArray;
	private int spawn;
	/// <summary>
	/// Holds four slots, so a team larger than four overruns it.
	/// </summary>
	private int[] defaultStaggeredOrder = new int[] { 0, 1, 2, 3 };

	/// <summary>
	/// Gets the name of the player's civ unit with the given suffix
	/// </summary>
	/// <param name="nPlayer">Player whose civ names the unit</param>
	/// <param name="suffix">Unit name after the civ, such as Bldg_Market</param>
	public string UtilsCH_GetPlayerCivUnitBySuffix(int nPlayer, string suffix)
	{
		// For example, Sumerian and Bldg_Market give Sumerian_Bldg_Market.
		return GetPlayerCiv(nPlayer) + "_" + suffix;
	}

	/// <summary>
	/// Places the two teams facing each other across the center, each team in evenly spaced slots along x
	/// </summary>
	private void placeMapPlayersStaggered(float centerX, float centerZ, float teamOffset, float teamHalfWidth, float teamZeroDistance, float teamOneDistance, float rowDepth, bool swapSides, int[] teamZeroOrder, int[] teamOneOrder, bool staggerRows)
	{
		// Only teams 0 and 1 are placed; players on any other team get no position.
		for (int team = 0; team < 2; team++)
		{
			int[] order = (team == 0) ? teamZeroOrder : teamOneOrder;
			float teamX = (team == 0) ? centerX - teamOffset : centerX + teamOffset;
			float teamDistance = (team == 0) ? teamZeroDistance : teamOneDistance;
			//Team 0 on the low z side unless the sides are swapped
			float side = ((team == 0) != swapSides) ? -1.0f : 1.0f;

			int teamPlayers = 0;
			// The team size must be counted before placing, because each slot's width depends on
			// it.
			for (int i = 1; i < cNumberPlayers; i++)
			{
				if (GetPlayerTeam(i) == team)
				{
					teamPlayers++;
				}
			}

			int teamIndex = 0;
			for (int i = 1; i < cNumberPlayers; i++)
			{
				if (GetPlayerTeam(i) == team)
				{
					// The order needs an entry for every team player. Each slot should be below
					// teamPlayers to stay within the team's width.
					int slot = order[teamIndex++];
					//Odd slots stand one row further out when staggered
					float distance = teamDistance + ((staggerRows && (slot % 2 == 1)) ? rowDepth : 0.0f);
					// Slots sit at the centers of equal cells: teamX 0.3, half width 0.2, 4
					// players and slot 1 give 0.1 + 0.4 * 1.5 / 4 = 0.25.
					PlacePlayer(i, teamX - teamHalfWidth + (2.0f * teamHalfWidth * (slot + 0.5f) / teamPlayers), centerZ + (side * distance));
				}
			}
		}
	}

	/// <summary>
	/// Places each player's civ start grouping at the player's location
	/// </summary>
	private void placeStartingGroupings()
	{
		for (int i = 1; i < cNumberPlayers; i++)
		{
			PlaceGroupingAtPlayerLoc(UtilsCH_GetPlayerCivUnitBySuffix(i, "Grouping_Start"), i);
		}
	}

	/// <summary>
	/// Creates the distance constraints of the starting stone and gold mines
	/// </summary>
	/// <param name="distance">Meters of the stone constraint</param>
	/// <param name="goldVsStone">Gold constraint as a multiple of the stone one</param>
	private void createStartingResourceConstraints(float distance, float goldVsStone)
	{
		CreateDistanceConstraint("stone", distance);
		// For example, 7 * 2.0 = 14.
		CreateDistanceConstraint("gold", distance * goldVsStone);
	}
}
