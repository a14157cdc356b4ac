/*
 * Plain public fields hold a player's scores and game counters; multiplicator and level start at
 * one, the others at zero.
 */
namespace BallGame {
    class PlayerStats {
        public int lastScore;

        //gerade erreichter Punktestand
        public float curScore;

        //momentan angezeigter Punktestand
        public float displayScore;

        public int multiplicator = 1;

        public int level = 1;

        public int moves;

        public int poppedBalls;
        public int poppedGroups;
    }
}
