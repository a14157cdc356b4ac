namespace BallGame {
	/// <summary>
	/// SaveData.load only ever sets german to true and save writes it; playerName is stored after
	/// the '#'.
	/// </summary>
	static class Globals {

		public  static int minGroupSize = 5;
		public  static int newSpawns = 2;
		public static int movesUntilNextLevel = 20;
		public static int startBalls = 25;

		//Spielername (wichtig für Highscore)
		public static string playerName = "unbekannt";

		//letzer erreichter Punktzahl (wichtig für Highscores)
		public static int playerLastScore = 0;

		//wenn true: Sound wird wiedergegeben
		public static bool doSound = true;
		//wenn true, dann vibriert das Handy falls vibrationsfähig
		public static bool doVibration = true;

		//wenn true wird deutscher Text angezeigt, sonst englischer
		public static bool german = false;

	}

}
