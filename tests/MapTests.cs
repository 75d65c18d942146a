/*
 * Drives the map script through the stub lobby and checks, in order, the engine calls it logs as
 * strings. Lobby alternates teams and makes player 1 the only human, so odd players form team 0
 * and even players team 1; start then loads the map with a team size, a map size index and a seed.
 */
using System.Globalization;
using System.Linq;
using RandomMaps;
using Xunit;

public class MapTests
{
	/// <summary>
	/// Keeps the CreateTrigger lines in log order, so Skip and Count act on triggers alone.
	/// </summary>
	private static string[] triggers(RMScript map) => map.Log.Where(line => line.StartsWith("CreateTrigger")).ToArray();

	private static RMScript start(int teamSize, int mapSize, int seed)
	{
		RMScript map = Game.Lobby(teamSize, seed);
		map.loadBabylonianBasin(0, mapSize, RMScript.mapLoaderGameModeTypes.Standard);
		return map;
	}

	[Fact]
	public void MarketManagerGivesAnAiPlayerFiveTriggers()
	{
		RMScript map = Game.Lobby(1, 1);
		map.UtilsEC_AddMarketManager(1000, 300, -100, 100, 60.0f, 2);
		// 35 is five triggers of seven log lines each, as the first trigger below shows.
		Assert.Equal(35, map.Log.Count);
		Assert.Equal(new[] { "CreateTrigger(UtilsEC_P2_START_food_TO_gold, True, False, True)", "TriggerCondition_Timer(67)", "TriggerCondition_PlayerUnitCount(2, Sumerian_Bldg_Market, >, 0)", "TriggerCondition_PlayerResourceCount(2, food, >, 1000)", "TriggerCondition_PlayerResourceCount(2, gold, <, 300)", "TriggerEffect_GrantResources(2, food, -100)", "TriggerEffect_GrantResources(2, gold, 100)" }, map.Log.Take(7));
		// Splitting on START_ and then on the comma leaves the resource pair of each remaining
		// trigger.
		Assert.Equal(new[] { "wood_TO_gold", "stone_TO_gold", "gold_TO_food", "gold_TO_wood" }, triggers(map).Skip(1).Select(line => line.Split("START_")[1].Split(',')[0]));
	}

	[Fact]
	public void MarketManagerSkipsHumansAndTheOtherTeam()
	{
		RMScript map = Game.Lobby(2, 1);
		map.UtilsEC_AddMarketManager(0, 1000, 300, -100, 100, 60.0f);
		// In a two versus two lobby, player 3 is the only AI on team 0, so all five triggers must
		// carry P3.
		Assert.Equal(5, triggers(map).Count(line => line.Contains("_P3_")));
		Assert.Equal(5, triggers(map).Length);
	}

	[Theory]
	[InlineData(100, 100, "INVALID nSurplusDelta:[100]")]
	[InlineData(-100, -100, "INVALID nNeedDelta:[-100]")]
	public void MarketManagerReportsInvalidDeltas(int surplusDelta, int needDelta, string message)
	{
		RMScript map = Game.Lobby(1, 1);
		map.UtilsEC_AddMarketManager(1000, 300, surplusDelta, needDelta, 60.0f, 2);
		// An invalid delta must leave one log line and no triggers; the surplus delta must be
		// negative and the need delta positive.
		Assert.Contains(message, Assert.Single(map.Log));
	}

	[Fact]
	public void StartGeneratesOneVersusOne()
	{
		RMScript map = start(1, 1, 1);
		// The gold distance, 14, is twice the stone distance, 7.
		Assert.Equal(new[] { "SetMapSize(280)", "GetRandomTerrain(False, Meso Valley)", "SetMapElevationParameters(ELEVATION_HILLS, 0.01, 7, 0.5, 6)", "InitializeAsLandWithMix(Meso Valley, 5, 0)", "SetMapType(grass)", "SetMapType(land)", "SetTeamSpacingModifier(0.8)", "PlacePlayersLine(0.225, 0.20714286, 0.425, 0.79285717, 0, 0)", "PlaceGroupingAtPlayerLoc(Babylonian_Grouping_Start, 1)", "PlaceGroupingAtPlayerLoc(Sumerian_Grouping_Start, 2)", "CreateDistanceConstraint(stone, 7)", "CreateDistanceConstraint(gold, 14)" }, map.Log.Take(12));
		Assert.Equal(5, triggers(map).Count(line => line.Contains("_P2_")));
		Assert.Equal(47, map.Log.Count);
	}

	[Fact]
	public void StartScalesTwoVersusTwoAndMirrorsTheOtherSpawn()
	{
		RMScript map = start(2, 1, 3);
		// Map size index 1 gives 350 meters here, against 280 for one versus one.
		Assert.Equal("SetMapSize(350)", map.Log[0]);
		Assert.Equal(new[] { "SetPlacementTeam(0)", "PlacePlayersLine(0.325, 0.16571428, 0.55, 0.25142857, 0, 0)", "SetPlacementTeam(1)", "PlacePlayersLine(0.125, 0.7485714, 0.35, 0.83428574, 0, 0)" }, map.Log.Skip(7).Take(4));
	}

	[Fact]
	public void StartStaggersFourVersusFour()
	{
		RMScript map = start(4, 3, 1);
		Assert.Equal("SetMapSize(630)", map.Log[0]);
		// Slicing off the 12 characters of PlacePlayer( and the closing bracket leaves player, x
		// and z.
		float[][] placed = map.Log.Where(line => line.StartsWith("PlacePlayer(")).Select(line => line[12..^1].Split(", ").Select(value => float.Parse(value, CultureInfo.InvariantCulture)).ToArray()).ToArray();
		//Team 0 (odd players) in rows 0.3 and 0.1, team 1 in rows 0.7 and 0.9, each team's second and fourth player in the back row
		Assert.Equal(new[] { 0.3f, 0.1f, 0.3f, 0.1f, 0.7f, 0.9f, 0.7f, 0.9f }, placed.Select(player => player[2]), (a, b) => System.Math.Abs(a - b) < 0.0001f);
		// By the row order asserted above, the first four placements are team 0's, so team 0 must
		// stand at lower x than team 1.
		Assert.True(placed.Take(4).Average(player => player[1]) < placed.Skip(4).Average(player => player[1]));
	}
}
