/*
 * Drives Game through its public touch and update calls on hand-built boards. emptyGame keeps the
 * Game set up by reset but swaps in an empty board, so each test lays out only the pieces it
 * needs. Spawns still land on random free cells, so the assertions count pieces rather than check
 * where they landed.
 */
using System.Drawing;
using Xunit;

namespace BallGame.Tests
{
    public class GameTests
    {
        public GameTests()
        {
            TempFolder.enter();
        }

        static Game emptyGame()
        {
            Game game = new Game();
            game.board = new int[8, 10];
            return game;
        }

        static Point at(int x, int y)
        {
            // Centre of cell (x, y) in board space: cell (4, 5) becomes point (270, 330), which
            // cellAt maps back to (4, 5).
            return new Point(x * 60 + 30, y * 60 + 30);
        }

        // Tap the piece, tap the cell, and let the piece walk there.
        static void move(Game game, int fromX, int fromY, int toX, int toY)
        {
            game.fingerDown(at(fromX, fromY));
            game.fingerUp(at(fromX, fromY));
            // The first release lands on an occupied cell, so nothing moves and the piece stays
            // selected; this tap on an empty cell sets the target, and lifting there calls move.
            game.fingerDown(at(toX, toY));
            game.fingerUp(at(toX, toY));
            // At 40 ms per step, this single update walks any path to its end and runs afterMove.
            game.update(100000);
        }

        // Four of a colour in the top row and a fifth that moving from (4, 5) to (4, 0) joins to them.
        static void layGroupOfFive(Game game, int color)
        {
            for (int x = 0; x < 4; x++)
                game.board[x, 0] = color;
            game.board[4, 5] = color;
        }

        static int count(Game game, int value)
        {
            int n = 0;
            foreach (int v in game.board)
                if (v == value) n++;
            return n;
        }

        [Fact]
        public void PieceSlidesAroundAWallToAFreeCell()
        {
            Game game = emptyGame();
            game.board[0, 0] = 1;
            // Stones fill column 1 in rows 0 to 8, so the only way to (2, 0) goes down to row 9
            // and back up.
            for (int y = 0; y < 9; y++)
                game.board[1, y] = 6;

            game.fingerDown(at(0, 0));
            // fingerMove only moves the target marker; the cell under fingerUp decides the move.
            game.fingerMove(at(1, 4));
            game.fingerMove(at(2, 0));
            game.fingerUp(at(2, 0));
            game.update(100000);

            Assert.Equal(0, game.board[0, 0]);
            Assert.Equal(1, game.board[2, 0]);
            Assert.Equal(1, game.stats.moves);
        }

        [Fact]
        public void MoveToAnUnreachableCellIsRefused()
        {
            Game game = emptyGame();
            game.board[0, 0] = 1;
            game.board[1, 0] = 6;
            game.board[0, 1] = 6;

            // Stones at (1, 0) and (0, 1) shut the piece in, so the move is refused and no move is
            // counted.
            move(game, 0, 0, 5, 5);

            Assert.Equal(1, game.board[0, 0]);
            Assert.Equal(0, game.board[5, 5]);
            Assert.Equal(0, game.stats.moves);
        }

        [Fact]
        public void GroupOfFivePopsAndScores()
        {
            Game game = emptyGame();
            layGroupOfFive(game, 2);

            move(game, 4, 5, 4, 0);

            Assert.Equal(0, count(game, 2));
            Assert.Equal(5, game.stats.curScore);
            Assert.Equal(5, game.stats.lastScore);
            Assert.Equal(1, game.stats.poppedGroups);
            Assert.Equal(5, game.stats.poppedBalls);
        }

        [Fact]
        public void JokerCompletesAGroupButJokersAloneDoNotPop()
        {
            Game game = emptyGame();
            layGroupOfFive(game, 3);
            // The joker takes the place of one colour-3 piece; no group starts from the five
            // jokers in the bottom row, since none holds a real colour, so all five stay.
            game.board[1, 0] = 5;
            for (int x = 0; x < 5; x++)
                game.board[x, 9] = 5;

            move(game, 4, 5, 4, 0);

            Assert.Equal(0, game.board[1, 0]);
            Assert.Equal(5, game.stats.poppedBalls);
            Assert.Equal(5, count(game, 5));
        }

        [Fact]
        public void X2InAGroupDoublesTheMultiplicator()
        {
            Game game = emptyGame();
            layGroupOfFive(game, 1);
            game.board[1, 0] = 8;

            move(game, 4, 5, 4, 0);

            // The x2 piece doubles 1 to 2 before scoring, so 5 cells score 5 * 2 * 1 = 10.
            Assert.Equal(2, game.stats.multiplicator);
            Assert.Equal(10, game.stats.curScore);
        }

        [Fact]
        public void StoneBesideAPopCracksThenBreaks()
        {
            Game game = emptyGame();
            // This stone sits below (0, 0), which pops each round: 6 cracks to 7, then 7 clears to
            // 0.
            game.board[0, 1] = 6;
            for (int round = 0; round < 2; round++)
            {
                layGroupOfFive(game, 4);
                move(game, 4, 5, 4, 0);

                Assert.Equal(round == 0 ? 7 : 0, game.board[0, 1]);
            }
        }

        [Fact]
        public void MoveThatPopsNothingSpawnsAndResetsTheMultiplicator()
        {
            Game game = emptyGame();
            game.board[0, 0] = 1;
            game.stats.multiplicator = 4;

            move(game, 0, 0, 3, 3);

            // Nothing pops, so newSpawns pieces are added; together with the moved piece, that is
            // the number of occupied cells out of 80.
            Assert.Equal(1 + Globals.newSpawns, 80 - count(game, 0));
            Assert.Equal(1, game.stats.multiplicator);
        }

        [Fact]
        public void LevelRisesWithAStoneAfterMovesUntilNextLevel()
        {
            Game game = emptyGame();
            game.board[0, 0] = 1;
            // afterMove raises moves to a multiple of movesUntilNextLevel, so the level goes to 2
            // and place(6) adds one stone; spawns never place a 6.
            game.stats.moves = Globals.movesUntilNextLevel - 1;

            move(game, 0, 0, 3, 3);

            Assert.Equal(2, game.stats.level);
            Assert.Equal(1, count(game, 6));
        }

        [Fact]
        public void FullBoardEndsTheGameWithTheScore()
        {
            Game game = emptyGame();
            for (int x = 0; x < 8; x++)
                for (int y = 0; y < 10; y++)
                    game.board[x, y] = 6;
            // After the move, (0, 0) and (2, 0) are the only free cells; the test relies on the
            // spawn after a move without a pop filling them, which ends the game.
            game.board[0, 0] = 1;
            game.board[1, 0] = 0;
            game.board[2, 0] = 0;
            game.stats.curScore = 123;

            move(game, 0, 0, 1, 0);

            Assert.True(game.gameOver);
            Assert.Equal(123, Globals.playerLastScore);
        }
    }
}
