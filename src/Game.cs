using System;
using System.Collections.Generic;
using System.Drawing;

namespace BallGame {
	/// <summary>
	/// The game on the play screen: the 8 by 10 board, moves, popping groups, score, levels and the
	/// game-over dialog. Points arrive in board space (BallGame has taken 137 off y); cell (x, y)
	/// is drawn at canvas (x*60, 137 + y*60).
	/// </summary>
	class Game {
		//Spielfeld: 0 frei, 1-4 Farben, 5 Joker, 6 Stein (2 Treffer), 7 Stein (1 Treffer), 8 x2, 9 x4
		public int[,] board;
		public PlayerStats stats;

		public bool wantsToQuit = false;
		public bool gameOver = false;

		static readonly Point none = new Point(-1, -1);

		//ausgewählte Kugel und Zielfeld unter dem Finger
		Point selected, target;
		bool fingerIsDown;

		//laufender Zug: Restweg (Ziel zuerst, wie ReachabilityCheck ihn liefert), Figur und Feld
		List<Point> path;
		int walkingPiece;
		Point walkPos;
		float walkTime;
		const float stepTime = 40;

		//Explosionen: vergangene Zeit je Feld, -1 = keine
		float[,] boomTime;
		const float boomFrameTime = 50;

		bool btnSoundDown, btnQuitDown;
		//gedrückter Knopf im Game-Over-Dialog: 0 = keiner, sonst 1-3
		int dialogBtnDown;

		Random rnd = new Random();
		Font font = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Regular);
		SolidBrush brush = new SolidBrush(Color.Black);

		public Game() {
			reset();
		}

		//neues Spiel
		public void reset() {
			stats = new PlayerStats();
			board = new int[8, 10];
			boomTime = new float[8, 10];
			for (int x = 0; x < 8; x++)
				for (int y = 0; y < 10; y++)
					boomTime[x, y] = -1;

			spawn(Globals.startBalls);

			selected = target = none;
			fingerIsDown = false;
			path = null;
			gameOver = false;
			dialogBtnDown = 0;
			btnSoundDown = btnQuitDown = false;
			wantsToQuit = false;
		}

		public void update(float dTime) {
			//angezeigte Punkte zählen zum Punktestand hoch
			if (stats.displayScore < stats.curScore)
				stats.displayScore = Math.Min(stats.curScore, stats.displayScore + 1 + (stats.curScore - stats.displayScore) * dTime / 300);

			for (int x = 0; x < 8; x++)
				for (int y = 0; y < 10; y++)
					if (boomTime[x, y] >= 0) {
						boomTime[x, y] += dTime;
						if (boomTime[x, y] >= 7 * boomFrameTime) boomTime[x, y] = -1;
					}

			if (path == null) return;

			//Kugel Feld für Feld laufen lassen
			walkTime += dTime;
			while (path.Count > 0 && walkTime >= stepTime) {
				walkTime -= stepTime;
				walkPos = path[path.Count - 1];
				path.RemoveAt(path.Count - 1);
			}
			if (path.Count == 0) {
				board[walkPos.X, walkPos.Y] = walkingPiece;
				path = null;
				afterMove();
			}
		}

		public void draw(Graphics g) {
			g.DrawImage(Textures.texBackground, 0, 0);

			for (int x = 0; x < 8; x++)
				for (int y = 0; y < 10; y++)
					if (board[x, y] != 0) drawCell(g, Textures.texBalls[board[x, y] - 1], x, y);

			if (path != null) drawCell(g, Textures.texBalls[walkingPiece - 1], walkPos.X, walkPos.Y);
			if (selected != none) drawCell(g, Textures.texMarker, selected.X, selected.Y);
			if (target != none) drawCell(g, Textures.texMarker, target.X, target.Y);

			for (int x = 0; x < 8; x++)
				for (int y = 0; y < 10; y++)
					if (boomTime[x, y] >= 0) drawCell(g, Textures.texBoom[(int)(boomTime[x, y] / boomFrameTime)], x, y);

			//Anzeige oben
			g.DrawString((Globals.german ? "Punkte: " : "Score: ") + (int)stats.displayScore, font, brush, 10, 10);
			g.DrawString("Level: " + stats.level, font, brush, 10, 40);
			g.DrawString((Globals.german ? "Züge bis zum nächsten Level: " : "Moves to the next level: ")
				+ (Globals.movesUntilNextLevel - stats.moves % Globals.movesUntilNextLevel), font, brush, 10, 70);
			g.DrawString("x" + stats.multiplicator, font, brush, 10, 100);

			//Knöpfe unten
			if (btnSoundDown) g.DrawImage(Textures.texBtnSound, 0, 737);
			if (btnQuitDown) g.DrawImage(Textures.texBtnQuit, 240, 737);

			if (gameOver) {
				g.DrawImage(Textures.shader, 0, 137);
				g.DrawImage(Textures.texDialog, 40, 170);

				g.DrawString((Globals.german ? "Punkte: " : "Score: ") + (int)stats.curScore, font, brush, 80, 230);
				g.DrawString("Level: " + stats.level, font, brush, 80, 270);
				g.DrawString((Globals.german ? "Kugeln: " : "Balls: ") + stats.poppedBalls, font, brush, 80, 310);
				g.DrawString((Globals.german ? "Gruppen: " : "Groups: ") + stats.poppedGroups, font, brush, 80, 350);

				if (dialogBtnDown == 1) g.DrawImage(Textures.texBtnGo1, 80, 420);
				if (dialogBtnDown == 2) g.DrawImage(Textures.texBtnGo2, 80, 500);
				if (dialogBtnDown == 3) g.DrawImage(Textures.texBtnGo3, 80, 580);
			}
		}

		private void drawCell(Graphics g, Bitmap bmp, int x, int y) {
			g.DrawImage(bmp, new Rectangle(x * 60, 137 + y * 60, bmp.Width, bmp.Height), 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, Textures.Attr);
		}

		public void fingerDown(Point p) {
			if (gameOver) {
				dialogBtnDown = dialogButtonAt(p);
				if (dialogBtnDown != 0) SoundPlayer.play("btn1.wav");
				return;
			}

			if (isButtonStrip(p)) {
				btnSoundDown = p.X < 240;
				btnQuitDown = !btnSoundDown;
				SoundPlayer.play("btn1.wav");
				return;
			}

			//während eine Kugel läuft, wird kein neuer Zug angenommen
			Point c = cellAt(p);
			if (c == none || path != null) return;

			int v = board[c.X, c.Y];
			if (isMovable(v)) {
				selected = c;
				target = none;
				fingerIsDown = true;
				SoundPlayer.play("btn1.wav");
			} else if (v == 0 && selected != none) {
				target = c;
				fingerIsDown = true;
			}
		}

		public void fingerMove(Point p) {
			if (fingerIsDown) target = cellAt(p);
		}

		public void fingerUp(Point p) {
			if (gameOver) {
				dialogBtnDown = 0;
				int btn = dialogButtonAt(p);
				if (btn == 0) return;

				Vibration.vibrate();
				SoundPlayer.play("btn2.wav");
				if (btn == 1) new Highscores(false).ShowDialog();
				else if (btn == 2) reset();
				else wantsToQuit = true;
				return;
			}

			btnSoundDown = btnQuitDown = false;
			if (isButtonStrip(p)) {
				Vibration.vibrate();
				SoundPlayer.play("btn2.wav");
				if (p.X < 240) {
					Globals.doSound = !Globals.doSound;
					SaveData2.save();
				} else {
					wantsToQuit = true;
				}
				return;
			}

			if (!fingerIsDown) return;
			fingerIsDown = false;
			target = none;

			Point c = cellAt(p);
			if (c != none && board[c.X, c.Y] == 0) move(selected, c);
		}

		/// <summary>
		/// Starts the walk when the cell can be reached; otherwise nothing moves and the piece
		/// stays selected.
		/// </summary>
		private void move(Point from, Point to) {
			ReachabilityCheck rc = new ReachabilityCheck(board, from, to);
			if (!rc.isReachable) return;

			SoundPlayer.play("btn2.wav");
			walkingPiece = board[from.X, from.Y];
			board[from.X, from.Y] = 0;
			walkPos = from;
			walkTime = 0;
			path = rc.path;
			selected = none;
		}

		//nach jedem Zug: Gruppen, neue Kugeln, Level, Spielende
		private void afterMove() {
			stats.moves++;

			if (!popGroups()) {
				stats.multiplicator = 1;
				spawn(Globals.newSpawns);
				popGroups();
			}

			if (stats.moves % Globals.movesUntilNextLevel == 0) {
				stats.level++;
				place(6);
			}

			if (freeCells().Count == 0) {
				gameOver = true;
				Globals.playerLastScore = (int)stats.curScore;
			}
		}

		/// <summary>
		/// Pops every group of at least Globals.minGroupSize cells of one colour, where joker, x2
		/// and x4 count as every colour. Returns whether anything popped.
		/// </summary>
		private bool popGroups() {
			List<List<Point>> groups = new List<List<Point>>();
			for (int color = 1; color <= 4; color++) {
				bool[,] seen = new bool[8, 10];
				for (int x = 0; x < 8; x++)
					for (int y = 0; y < 10; y++)
						// A group is only started from a real colour, so every group found holds one.
						if (board[x, y] == color && !seen[x, y]) {
							List<Point> group = collectGroup(color, new Point(x, y), seen);
							if (group.Count >= Globals.minGroupSize) groups.Add(group);
						}
			}

			// All groups are scored before any cell is cleared, so a wild piece counts in each of
			// its groups.
			foreach (List<Point> group in groups) {
				foreach (Point c in group) {
					if (board[c.X, c.Y] == 8) stats.multiplicator *= 2;
					if (board[c.X, c.Y] == 9) stats.multiplicator *= 4;
				}
				stats.lastScore = group.Count * stats.multiplicator * stats.level;
				stats.curScore += stats.lastScore;
				stats.poppedGroups++;
				stats.poppedBalls += group.Count;
			}

			bool[,] popped = new bool[8, 10];
			foreach (List<Point> group in groups)
				foreach (Point c in group) {
					board[c.X, c.Y] = 0;
					boomTime[c.X, c.Y] = 0;
					popped[c.X, c.Y] = true;
				}

			//jeder Stein neben einer geplatzten Kugel verliert einen Treffer
			for (int x = 0; x < 8; x++)
				for (int y = 0; y < 10; y++)
					if ((board[x, y] == 6 || board[x, y] == 7) && (isPopped(popped, x - 1, y) || isPopped(popped, x + 1, y)
						|| isPopped(popped, x, y - 1) || isPopped(popped, x, y + 1)))
						board[x, y] = board[x, y] == 6 ? 7 : 0;

			if (groups.Count == 0) return false;
			Vibration.vibrate();
			return true;
		}

		private List<Point> collectGroup(int color, Point start, bool[,] seen) {
			List<Point> group = new List<Point>();
			Stack<Point> open = new Stack<Point>();
			open.Push(start);
			seen[start.X, start.Y] = true;
			while (open.Count > 0) {
				Point c = open.Pop();
				group.Add(c);
				foreach (Point n in new Point[] { new Point(c.X - 1, c.Y), new Point(c.X + 1, c.Y), new Point(c.X, c.Y - 1), new Point(c.X, c.Y + 1) }) {
					if (n.X < 0 || n.X >= 8 || n.Y < 0 || n.Y >= 10 || seen[n.X, n.Y]) continue;
					int v = board[n.X, n.Y];
					if (v == color || v == 5 || v == 8 || v == 9) {
						seen[n.X, n.Y] = true;
						open.Push(n);
					}
				}
			}
			return group;
		}

		private static bool isPopped(bool[,] popped, int x, int y) {
			return x >= 0 && x < 8 && y >= 0 && y < 10 && popped[x, y];
		}

		//count zufällige Kugeln auf zufällige freie Felder: selten (je etwa 1 zu 20) Joker, x2 oder x4
		private void spawn(int count) {
			for (int i = 0; i < count; i++) {
				int r = rnd.Next(20);
				if (r == 0) place(5);
				else if (r == 1) place(8);
				else if (r == 2) place(9);
				else place(rnd.Next(4) + 1);
			}
		}

		private void place(int piece) {
			List<Point> free = freeCells();
			if (free.Count == 0) return;
			Point c = free[rnd.Next(free.Count)];
			board[c.X, c.Y] = piece;
		}

		private List<Point> freeCells() {
			List<Point> free = new List<Point>();
			for (int x = 0; x < 8; x++)
				for (int y = 0; y < 10; y++)
					if (board[x, y] == 0) free.Add(new Point(x, y));
			return free;
		}

		private static bool isMovable(int v) {
			return (v >= 1 && v <= 5) || v == 8 || v == 9;
		}

		private static Point cellAt(Point p) {
			if (p.X < 0 || p.X >= 480 || p.Y < 0 || p.Y >= 600) return none;
			return new Point(p.X / 60, p.Y / 60);
		}

		//Streifen unter dem Spielfeld (Canvas y 737-799): links Sound, rechts Beenden
		private static bool isButtonStrip(Point p) {
			return p.X >= 0 && p.X < 480 && p.Y >= 600 && p.Y < 663;
		}

		//Knöpfe des Game-Over-Dialogs, in Canvas-Koordinaten 320x60 bei y 420, 500 und 580
		private static int dialogButtonAt(Point p) {
			int y = p.Y + 137;
			if (p.X < 80 || p.X >= 400) return 0;
			if (y >= 420 && y < 480) return 1;
			if (y >= 500 && y < 560) return 2;
			if (y >= 580 && y < 640) return 3;
			return 0;
		}
	}
}
