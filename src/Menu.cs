/*
 * Main menu form, drawn like the other screens into a 480×800 bitmap with pressed-button images
 * and sound and vibration icons. Mouse-down lights one of four large buttons and plays a click.
 * Mouse-up releases them all and then acts on the rectangle that was hit: start the single
 * BallGame instance, open a Tutorial or a view-only Highscores dialog, switch language, toggle
 * sound or vibration, or close. Each dialog is modal, so the menu waits for it to close. Settings
 * changes are saved at once through SaveData or SaveData2.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BallGame
{
    public class Menu : Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Created once in the constructor and reused for every game. reset is called after each
        /// run.
        /// </summary>
        private BallGame game;

        Bitmap canvas;
        Graphics g;

        bool btn1Down = false, btn2Down = false, btn3Down = false, btn4Down = false;

        public Menu()
        {
            InitializeComponent();

            // Runs before the first paint, which reads Globals.doSound and Globals.doVibration,
            // the flags that SaveData2.save stores.
            SaveData2.load();
            game = new BallGame();

            canvas = new Bitmap(480, 800);
            g = Graphics.FromImage(canvas);
            Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // do nothing (no rendering of standard background)
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);


            //background
            g.DrawImage(Textures.texBackMenu, 0, 0);


            //buttons
            if (btn1Down) g.DrawImage(Textures.texBtnMenu1, 36, 349);
            if (btn2Down) g.DrawImage(Textures.texBtnMenu2, 36, 439);
            if (btn3Down) g.DrawImage(Textures.texBtnMenu3, 36, 530);
            if (btn4Down) g.DrawImage(Textures.texBtnMenu4, 36, 654);


            // Each icon is drawn only while its option is on. When it is off, the background shows
            // at that spot.
            if (Globals.doSound)
                g.DrawImage(Textures.bSound, 5, 750);
            if (Globals.doVibration)
                g.DrawImage(Textures.bVib, 78, 750);






            e.Graphics.DrawImage(canvas, 0, 0);
        }

        private void Menu_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.X > 37 && e.X < 440 && e.Y > 350 && e.Y < 420)
            {
                btn1Down = true;
                SoundPlayer.play("btn1.wav");
            }

            if (e.X > 37 && e.X < 440 && e.Y > 440 && e.Y < 512)
            {
                btn2Down = true;
                SoundPlayer.play("btn1.wav");
            }

            if (e.X > 37 && e.X < 440 && e.Y > 530 && e.Y < 600)
            {
                btn3Down = true;
                SoundPlayer.play("btn1.wav");
            }

            if (e.X > 37 && e.X < 440 && e.Y > 655 && e.Y < 730)
            {
                btn4Down = true;
                SoundPlayer.play("btn1.wav");
            }

            // The language and toggle areas only play a click on press. They have no pressed
            // image.
            if (e.X > 356 && e.X < 415 && e.Y > 756 && e.Y < 800)
                SoundPlayer.play("btn1.wav");

            if (e.X > 415 && e.X < 480 && e.Y > 756 && e.Y < 800)
                SoundPlayer.play("btn1.wav");

            if (e.X > 0 && e.X < 75 && e.Y > 750 && e.Y < 800)
                SoundPlayer.play("btn1.wav");

            if (e.X > 80 && e.X < 150 && e.Y > 750 && e.Y < 800)
                SoundPlayer.play("btn1.wav");


            Invalidate();
        }

        private void Menu_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The buttons are released and a repaint is queued before any modal dialog opens, so
            // the menu behind the dialog shows them up.
            btn1Down = btn2Down = btn3Down = btn4Down = false;
            Invalidate();


            if (e.X > 37 && e.X < 440 && e.Y > 350 && e.Y < 420)
            {
                Vibration.vibrate();
                SoundPlayer.play("btn2.wav");
                // ShowDialog blocks until the game form closes. reset then prepares the same
                // instance for the next run.
                game.ShowDialog();
                game.reset();
                return;
            }

            if (e.X > 37 && e.X < 440 && e.Y > 440 && e.Y < 512)
            {
                Vibration.vibrate();
                SoundPlayer.play("btn2.wav");
                Tutorial t = new Tutorial();
                t.ShowDialog();
                return;
            }

            if (e.X > 37 && e.X < 440 && e.Y > 530 && e.Y < 600)
            {
                Vibration.vibrate();
                SoundPlayer.play("btn2.wav");
                // true opens the table view-only, with no name entry and no upload.
                Highscores hs = new Highscores(true);
                hs.ShowDialog();
                return;
            }

            if (e.X > 356 && e.X < 415 && e.Y > 756 && e.Y < 800)
            {
                Vibration.vibrate();
                SoundPlayer.play("btn2.wav");

                // The language setting is saved through SaveData, while sound and vibration are
                // saved through SaveData2.
                MessageBox.Show("Language will be ENGLISH after a restart.\n\rNach einem Neustart ist die Sprache ENGLISH.");

                Globals.german = false;
                SaveData.save();
            }

            if (e.X > 415 && e.X < 480 && e.Y > 756 && e.Y < 800)
            {
                Vibration.vibrate();
                SoundPlayer.play("btn2.wav");

                MessageBox.Show("Language will be GERMAN after a restart.\n\rNach einem Neustart ist die Sprache DEUTSCH.");

                Globals.german = true;
                SaveData.save();
            }

            // Each toggle flips its flag and saves at once. The icon changes on the repaint queued
            // at the top of the handler.
            if (e.X > 0 && e.X < 75 && e.Y > 750 && e.Y < 800)
            {
                Vibration.vibrate();
                SoundPlayer.play("btn2.wav");

                Globals.doSound = !Globals.doSound;
                SaveData2.save();
            }

            if (e.X > 80 && e.X < 150 && e.Y > 750 && e.Y < 800)
            {
                Vibration.vibrate();
                SoundPlayer.play("btn2.wav");

                Globals.doVibration = !Globals.doVibration;
                SaveData2.save();
            }


            // The action rectangles do not overlap, so at most one branch runs per mouse-up even
            // though some have no return.
            if (e.X > 37 && e.X < 440 && e.Y > 655 && e.Y < 730)
            {
                Vibration.vibrate();

                // Closing the menu ends the program: Loader and then Nag close behind it. Under
                // Mono, Application.Exit() here would leave the Loader's dialog loop waiting.
                Close();
            }

       }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(240, 320);
            this.Location = new Point(0, 0);
            this.Name = "Menu";
            this.Text = "Jumba";
            this.WindowState = FormWindowState.Maximized;
            this.MouseUp += new MouseEventHandler(this.Menu_MouseUp);
            this.MouseDown += new MouseEventHandler(this.Menu_MouseDown);
            this.ResumeLayout(false);
        }
    }
}
