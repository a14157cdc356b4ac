/*
 * Holds one downloaded highscore entry. ToString builds the row text that Highscores draws: the
 * score, the name, then day.month.year in parentheses.
 */
namespace BallGame
{
    class Highscore
    {
        public string name;
        public int day, month, year;
        public int score;

        public Highscore(string name, int score,int day, int month, int year)
        {
            this.name = name;
            this.score = score;
            this.day = day;
            this.month = month;
            this.year = year;
        }

        public override string ToString()
        {
            return score + ", " + name + "  (" + day + "." + month + "." + year + ")";
        }
    }
}
