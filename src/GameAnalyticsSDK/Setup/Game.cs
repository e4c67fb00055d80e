namespace GameAnalyticsSDK.Setup
{
	/// <summary>
	/// A game of a GameAnalytics studio. Its name can only be set through the constructor.
	/// </summary>
	public class Game
	{
		public Game(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
	}
}
