//Stands in for the game starting a map: takes team size (1 to 4), map size (0 to 3) and seed, fills the lobby, loads the Babylonian Basin map and prints what the engine was asked to do
using System;

namespace RandomMaps
{
	public static class Game
	{
		public static void Main(string[] args)
		{
			RMScript map = Lobby(int.Parse(args[0]), int.Parse(args[2]));
			map.loadBabylonianBasin(0, int.Parse(args[1]), RMScript.mapLoaderGameModeTypes.Standard);
			map.Log.ForEach(Console.WriteLine);
		}

		/// <summary>
		/// Creates the map with two teams of teamSize players, alternating teams, player 1 human and the others AI
		/// </summary>
		public static RMScript Lobby(int teamSize, int seed)
		{
			RMScript map = new RMScript { Seed = seed };
			for (int i = 0; i < 2 * teamSize; i++)
			{
				map.AddPlayer(i % 2, i == 0, (i % 2 == 0) ? "Babylonian" : "Sumerian");
			}
			return map;
		}
	}
}
