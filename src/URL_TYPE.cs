namespace BallGame {
	//welche Highscore-Liste (bzw. welches Script) CopyProtection.getUrl und SQL meinen
	enum URL_TYPE { DAY, WEEK, MONTH, ALL }
}
