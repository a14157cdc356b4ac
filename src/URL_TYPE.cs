namespace BallGame {
	//welche Highscore-Liste (bzw. welches Script) CopyProtection.getUrl und SQL meinen und Highscores zeigt
	enum URL_TYPE { DAY, WEEK, MONTH, ALL }
}
