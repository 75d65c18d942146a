//Stand-in for the game engine's RandomMap, which cannot be had here: it holds the lobby and the seed that the game hands the script and logs what the script asks the engine to do, generating nothing
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace RandomMaps
{
	public class RandomMap
	{
		public enum ElevationType { ELEVATION_HILLS }

		public List<string> Log = new List<string>();
		public string baseMix;
		private List<(int team, bool human, string civ)> players = new List<(int team, bool human, string civ)>();
		private Random random = new Random(0);
		private int mapSize;

		public int Seed { set { random = new Random(value); } }
		public int cNumberPlayers => players.Count + 1;
		public int cNumberNonSpectatorPlayers => players.Count;

		public void AddPlayer(int team, bool human, string civ) => players.Add((team, human, civ));
		public int GetPlayerTeam(int player) => players[player - 1].team;
		public bool IsPlayerHuman(int player) => players[player - 1].human;
		public string GetPlayerCiv(int player) => players[player - 1].civ;
		public int RandomInt(int min, int max) => random.Next(min, max + 1);
		public float XMetersToFraction(float meters) => meters / mapSize;

		private void log(string args, [CallerMemberName] string call = "") => Log.Add(call + "(" + args + ")");

		public void Info(string message) => log(message);
		public void SetMapSize(int meters) { mapSize = meters; log($"{meters}"); }
		public void GetRandomTerrain(bool option, List<string> terrains) { baseMix = terrains[random.Next(terrains.Count)]; log($"{option}, {baseMix}"); }
		public void SetMapElevationParameters(ElevationType type, float frequency, int octaves, float persistence, float height) => log($"{type}, {frequency}, {octaves}, {persistence}, {height}");
		public void InitializeAsLandWithMix(string mix, float height, float variation) => log($"{mix}, {height}, {variation}");
		public void SetMapType(string type) => log(type);
		public void SetTeamSpacingModifier(float modifier) => log($"{modifier}");
		public void SetPlacementTeam(int team) => log($"{team}");
		public void PlacePlayersLine(float x1, float z1, float x2, float z2, float distanceVariation, float spacingVariation) => log($"{x1}, {z1}, {x2}, {z2}, {distanceVariation}, {spacingVariation}");
		public void PlacePlayer(int player, float x, float z) => log($"{player}, {x}, {z}");
		public void PlaceGroupingAtPlayerLoc(string grouping, int player) => log($"{grouping}, {player}");
		public void CreateDistanceConstraint(string resource, float meters) => log($"{resource}, {meters}");
		public void CreateTrigger(string name, bool active, bool runImmediately, bool loop) => log($"{name}, {active}, {runImmediately}, {loop}");
		public void TriggerCondition_Timer(float seconds) => log($"{seconds}");
		public void TriggerCondition_PlayerUnitCount(int player, string unit, string op, int count) => log($"{player}, {unit}, {op}, {count}");
		public void TriggerCondition_PlayerResourceCount(int player, string resource, string op, int amount) => log($"{player}, {resource}, {op}, {amount}");
		public void TriggerEffect_GrantResources(int player, string resource, int amount) => log($"{player}, {resource}, {amount}");
	}
}
