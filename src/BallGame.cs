using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace BallGame {
	public partial class BallGame : Form {
		Game game;
		Bitmap canvas;
		Graphics g;


		public BallGame() {
			InitializeComponent();

			game = new Game();

			//canvas als Bild, das so groß ist, wie das Spielfeld
			canvas = new Bitmap (480, 800);
			// All drawing goes to this bitmap, sized like ClientSize, and OnPaint copies it to the
			// screen in one step.
			g = Graphics.FromImage (canvas);
			this.Invalidate();
		}

		/// <summary>
		/// Left empty because the canvas covers the whole form; erasing first would flicker.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e) {
			//nichts löschen
		}

		/// <summary>
		/// Set when the form is built, so the first frame's time step stays small.
		/// </summary>
		private int lastTickCount = Environment.TickCount;
		//Hauptschleife
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);

			int ticker = Environment.TickCount; //Zeit seit dem Start in Millisekunden (1000ms = 1s)
			float dTime = ticker - lastTickCount;

			if (dTime > 100) dTime = 100; //begrenzen, falls mal aufgehalten wird

			lastTickCount = ticker;			
				

			//logik berechnen
			game.update (dTime*1.3f);

			//grafik zeichnen
			game.draw (g);
			
			//grafik zum Bildschirm kopieren das nennt man doppelpuffern.
			e.Graphics.DrawImage (canvas, 0, 0);

			//evt. aufhören
			if (game.wantsToQuit) 
				Close();
		
			// OnPaint invalidates itself at the end, so this sleep paces the loop; game time still
			// comes from TickCount.
			Thread.Sleep(15);

			//und wieder malen, solange kein anderes Fenster (z.B. Highscores) aktiv ist: unter Mono
			//käme es sonst nie zum Zeichnen. Schließt es sich, malt das Freilegen hier weiter.
			if (Form.ActiveForm == null || Form.ActiveForm == this) this.Invalidate();
		}



		/// <summary>
		/// All three handlers must shift y by the same 137, or down, move and up land on different
		/// cells.
		/// </summary>
		private void BallGame_MouseDown(object sender, MouseEventArgs e) {
			//Screen-Koordinaten in Canvas Koordinaten umrechnen
			game.fingerDown(new Point(e.X, e.Y-137));
		}
		private void BallGame_MouseUp(object sender, MouseEventArgs e) {
			//Screen-Koordinaten in Canvas Koordinaten umrechnen
			game.fingerUp (new Point(e.X, e.Y-137));
		}
		private void BallGame_MouseMove(object sender, MouseEventArgs e) {
			//Screen-Koordinaten in Canvas Koordinaten umrechnen
			game.fingerMove (new Point(e.X, e.Y-137));
		}

		public void reset() {
			game.reset();
		}
	}
}
