using System.Collections.Generic;
using RandomMaps;

public partial class RMScript : RandomMap
{
	/// <summary>
	/// Adds periodic resource manager to the team for all AI
	/// </summary>
	/// <param name="nTEAM">Game assigned team index</param>
	/// <param name="nCheckSurplusAmt">Minimum amount of extra resources to start give from</param>
	/// <param name="nCheckNeedAmt">Maximum amount of lacking resources to start give from</param>
	/// <param name="nSurplusDelta">Amount of SURPLUS to REMOVE each time</param>
	/// <param name="nNeedDelta">Amount of NEED to GIVE each time</param>
	/// <param name="nBaseInterval">Seconds between evaluations</param>
	public void UtilsEC_AddMarketManager(int nTEAM, int nCheckSurplusAmt, int nCheckNeedAmt, int nSurplusDelta, int nNeedDelta, float nBaseInterval)
	{
		/*
			IMPORTANT: This can be a bit annoying to AI since we don't give them any feedback for the resources they have moved around.
			Use with caution and watch for abuse by player!
		*/

		//Loop through all players on the team, attach the corresponding market managers to non-player AI civs
		for (int i = 1; i < cNumberPlayers; i++)
		{
			// Only non-human players on the requested team get managers. The loop starts at 1, so
			// player 0 is never considered.
			if ((GetPlayerTeam(i) == nTEAM) && !IsPlayerHuman(i))
			{
				// This six-argument call resolves to the per-player overload, which takes the
				// player index last rather than first.
				UtilsEC_AddMarketManager(nCheckSurplusAmt, nCheckNeedAmt, nSurplusDelta, nNeedDelta, nBaseInterval, i);
			}
		}
	}

	/// <summary>
	/// Adds periodic resource manager to the team for all AI
	/// </summary>
	/// <param name="nCheckSurplusAmt">Minimum amount of extra resources to start give from</param> 
	/// <param name="nCheckNeedAmt">Maximum amount of lacking resources to start give from</param> 
	/// <param name="nSurplusDelta">Amount of SURPLUS to REMOVE each time</param> 
	/// <param name="nNeedDelta">Amount of NEED to GIVE each time</param> 
	/// <param name="nBaseInterval">Seconds between evaluations</param> 
	/// <param name="nPlayer">Resources being given to</param> 
	public void UtilsEC_AddMarketManager(int nCheckSurplusAmt, int nCheckNeedAmt, int nSurplusDelta, int nNeedDelta, float nBaseInterval, int nPlayer)
	{
		/*
			IMPORTANT: This can be a bit annoying to AI since we don't give them any feedback for the resources they have moved around.
			Use with caution and watch for abuse by player!
		*/
		//Sanity check
		if (nSurplusDelta > 0)
		{
			// The surplus delta is passed straight to the grant below, so it must be zero or
			// negative to take resources away. Zero passes this check.
			Info("UtilsEC_AddMarketManager: INVALID nSurplusDelta:[" + nSurplusDelta + "] - this should be a negative number.");
			return;
		}

		// The need delta must be zero or positive, because it is granted as is. Zero passes this
		// check.
		if (nNeedDelta < 0)
		{
			Info("UtilsEC_AddMarketManager: INVALID nNeedDelta:[" + nNeedDelta + "] - this should be a positive number.");
			return;
		}

		//Write each of the possible market purchases into the rule set
		//Loop through each combination starting with food->gold, wood->gold, stone->gold, gold->food, gold->wood market purchases
		for (int i = 1; i < 6; i++)
		{
			//Select the loop relevant resources and building based on the iteration
			string surplusResource = "food";
			// These defaults are the i == 1 pair (food to gold), which is why there is no branch
			// for 1.
			string neededResource = "gold";
			if (i == 2)
			{
				//Wood-gold purchases
				surplusResource = "wood";
				neededResource = "gold";
			}
			else if (i == 3) 
			{
				//Stone-gold purchases
				surplusResource = "stone";
				neededResource = "gold";
			}
			else if (i == 4)
			{
				//Gold-food purchases
				surplusResource = "gold";
				neededResource = "food";
			}
			else if (i == 5)
			{
				//Gold-wood purchases
				surplusResource = "gold";
				neededResource = "wood";
			}

			//Generate the core of the rule
			string marketName = UtilsCH_GetPlayerCivUnitBySuffix(nPlayer, "Bldg_Market");
			// Each player and pair gets its own trigger name, e.g.
			// "UtilsEC_P3_START_food_TO_gold", giving five triggers per player. The timer below
			// adds 7 s per pair, so a base of 60 gives 67, 74, 81, 88 and 95 s.
			CreateTrigger("UtilsEC_P" + nPlayer + "_START_" + surplusResource + "_TO_" + neededResource, true, false, true);

			//Write each of the creation conditions and actions
			//Create condition for the evaluation to begin on a delay
			TriggerCondition_Timer(nBaseInterval + (i * 7.0f));

			//Write player has markets built, player has surplus, player lacks the needed resource conditions
			TriggerCondition_PlayerUnitCount(nPlayer, marketName, ">", 0);
			// Both comparisons are strict. With the values used by the map loader, food 1001 and
			// gold 299 qualify, but food 1000 does not.
			TriggerCondition_PlayerResourceCount(nPlayer, surplusResource, ">", nCheckSurplusAmt);
			TriggerCondition_PlayerResourceCount(nPlayer, neededResource, "<", nCheckNeedAmt);

			//Add nSurplusDelta and nNeedDelta resources to the player
			TriggerEffect_GrantResources(nPlayer, surplusResource, nSurplusDelta);
			// Both grants are applied together, so -100/+100 is a one-for-one swap with no market
			// rate.
			TriggerEffect_GrantResources(nPlayer, neededResource, nNeedDelta);
		}
	}

	/// <summary>
	/// Base edge lengths per size setting are multiplied by the team-size scale below.
	/// </summary>
	private const int babylonianBasinMapSizeBaseSmall = 240;
	private const int babylonianBasinMapSizeBaseMedium = 280;
	private const int babylonianBasinMapSizeBaseLarge = 320;
	private const int babylonianBasinMapSizeBaseHuge = 360;
	private const float babylonianBasinMapSizeScaleTeamOfOne = 1.0f;
	private const float babylonianBasinMapSizeScaleTeamOfTwo = 1.25f;
	private const float babylonianBasinMapSizeScaleTeamOfThree = 1.5f;
	private const float babylonianBasinMapSizeScaleTeamOfFour = 1.75f;

	/// <summary>
	/// Generates the Babylonian Basin map, the map's entry that the game calls with its settings
	/// </summary>
	/// <param name="settingFormation">Game assigned formation</param>
	/// <param name="settingMapSize">0 small, 1 medium, 2 large, 3 huge</param>
	/// <param name="gameMode">Game assigned mode</param>
	public void loadBabylonianBasin(int settingFormation, int settingMapSize, mapLoaderGameModeTypes gameMode)
	{
		//Size the map for the largest of the two teams
		setBabylonianBasinMapSizeArray((cNumberNonSpectatorPlayers + 1) / 2);
		// settingMapSize indexes the array built just above and must be 0 to 3. Team size is
		// (players + 1) / 2, so 5 players give 3, a scale of 1.5, and a medium map of 420.
		SetMapSize(mapSizeArray[settingMapSize]);
		setBabylonianBasinMapTerrain();

		// Placement only handles spawn values 1 and 2.
		spawn = RandomInt(1, 2);
		placeMapPlayersBabylonianBasin(settingFormation, settingMapSize, gameMode);

		// Only teams 0 and 1 get managers, all with the same thresholds and deltas.
		for (int team = 0; team < 2; team++)
		{
			UtilsEC_AddMarketManager(team, 1000, 300, -100, 100, 60.0f);
		}
	}

    private void setBabylonianBasinMapSizeArray(int maxTeam) {
        float mapScale = 1f;
        // Any team size outside 1 to 4 keeps a scale of 1.
        switch (maxTeam) {
            case 1:
                mapScale = babylonianBasinMapSizeScaleTeamOfOne;
                break;
            case 2:
                mapScale = babylonianBasinMapSizeScaleTeamOfTwo;
                break;
            case 3:
                mapScale = babylonianBasinMapSizeScaleTeamOfThree;
                break;
            case 4:
                mapScale = babylonianBasinMapSizeScaleTeamOfFour;
                break;
        }

        // The cast truncates, though every listed product is whole, e.g. 280 * 1.25 = 350.
        mapSizeArray = new int[]{ (int)(babylonianBasinMapSizeBaseSmall * mapScale), (int)(babylonianBasinMapSizeBaseMedium * mapScale), (int)(babylonianBasinMapSizeBaseLarge * mapScale), (int)(babylonianBasinMapSizeBaseHuge * mapScale) };
    }

	private void placeMapPlayersBabylonianBasin(int settingFormation, int settingMapSize, mapLoaderGameModeTypes gameMode)
	{
		// Map-specific player placement here.

		SetTeamSpacingModifier(0.8f);

		if (spawn == 1) {
			//North East spawns
			if (cNumberNonSpectatorPlayers > 4) {
				// The staggered layouts for the two spawns differ only in the sign of the third
				// argument.
				placeMapPlayersStaggered(0.325f, 0.5f, 0.04f, 0.175f, 0.2f, 0.2f, 0.2f, false, defaultStaggeredOrder, defaultStaggeredOrder, true);
			}
			else if (cNumberNonSpectatorPlayers > 2) {
				SetPlacementTeam(0);
				// Team 1's line mirrors team 0's, with the 88 m and 58 m edge offsets swapped
				// across the map.
				PlacePlayersLine(0.125f, 0.0f + XMetersToFraction(88.0f), 0.35f, 0.0f + XMetersToFraction(58.0f), 0.0f, 0.0f);

				SetPlacementTeam(1);
				PlacePlayersLine(0.325f, 1.0f - XMetersToFraction(58.0f), 0.55f, 1.0f - XMetersToFraction(88.0f), 0.0f, 0.0f);
			}
			else {
				// With one player per side, the line runs from one edge to the opposite edge.
				PlacePlayersLine(0.225f, 0.0f + XMetersToFraction(58.0f), 0.425f, 1.0f - XMetersToFraction(58.0f), 0.0f, 0.0f);
			}
		}
		else if (spawn == 2) {
			//South West spawns

			if (cNumberNonSpectatorPlayers > 4) {
				placeMapPlayersStaggered(0.325f, 0.5f, -0.04f, 0.175f, 0.2f, 0.2f, 0.2f, false, defaultStaggeredOrder, defaultStaggeredOrder, true);
			}
			else if (cNumberNonSpectatorPlayers > 2) {
				SetPlacementTeam(0);
				PlacePlayersLine(0.325f, 0.0f + XMetersToFraction(58.0f), 0.55f, 0.0f + XMetersToFraction(88.0f), 0.0f, 0.0f);

				SetPlacementTeam(1);
				PlacePlayersLine(0.125f, 1.0f - XMetersToFraction(88.0f), 0.35f, 1.0f - XMetersToFraction(58.0f), 0.0f, 0.0f);
			}
			else {
				PlacePlayersLine(0.225f, 1.0f - XMetersToFraction(58.0f), 0.425f, 0.0f + XMetersToFraction(58.0f), 0.0f, 0.0f);
			}
		}

		//Place various player civ start groupings
		placeStartingGroupings();

		//Node a resource constraint to double gold value as opposed to stone due to mining camp placement
		createStartingResourceConstraints(7.0f, cStartingResourcesGoldVsStone);
	}

    private void setBabylonianBasinMapTerrain() {
        List<string> terrainList = new List<string> { "Meso Valley" };
        GetRandomTerrain(false, terrainList);
        SetMapElevationParameters (ElevationType.ELEVATION_HILLS, 0.01f, 7, 0.5f, 6.0f);
        InitializeAsLandWithMix (baseMix, 5.0f, 0.0f);
        SetMapType ("grass");
        SetMapType ("land");
    }
}
