/*
 * Shows the online highscore tables on a form that is drawn into an offscreen 480×800 bitmap. On
 * mouse-down a button is marked as pressed and a click sound plays. On mouse-up the button acts:
 * the top-left one uploads the player's score (unless the form is view-only) and downloads four
 * lists through SQL, the top-right one closes the form, and four bottom tabs choose which list
 * OnPaint shows. Until a download succeeds, OnPaint shows a German or English prompt instead of a
 * list. The pressed flags, viewMode and loaded are shared between the handlers and OnPaint, which
 * reads them on each Invalidate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BallGame
{
    public class Highscores : Form
    {
        Bitmap canvas;
        Graphics g;

        /// <summary>
        /// btn1Down and btn2Down light the two top buttons only while they are held. btn3Down to
        /// btn6Down act as tabs, and after a mouse-up on a tab only that tab stays lit to mark
        /// viewMode.
        /// </summary>
        bool btn1Down = false, btn2Down = false, btn4Down = false, btn5Down = false, btn6Down = false;
        /// <summary>
        /// Starts lit because viewMode starts at DAY, the tab that btn3 draws.
        /// </summary>
        bool btn3Down = true;

        Font font1, font2;

        URL_TYPE viewMode = URL_TYPE.DAY;

        /// <summary>
        /// False means the player's last score is uploaded on the first refresh. True, as Menu
        /// passes it, means the form only downloads.
        /// </summary>
        bool viewOnly = true;
        /// <summary>
        /// Set only after all four lists download without an exception. Until then OnPaint draws
        /// the prompt instead of a list.
        /// </summary>
        bool loaded = false;

        /// <summary>
        /// Each list is replaced whole by a download. They start empty, so OnPaint never iterates
        /// null.
        /// </summary>
        List<Highscore> hsDay, hsWeek, hsMonth, hsEver;

        private System.ComponentModel.IContainer components = null;
        private MainMenu mainMenu1;


        public Highscores(bool viewOnly)
        {
            this.viewOnly = viewOnly;

            this.InitializeComponent();
            font1 = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular);
            font2 = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Regular);

            // Every hit-test rectangle and draw position in this form uses the coordinates of this
            // bitmap, which OnPaint copies to the screen at 0,0.
            canvas = new Bitmap(480, 800);
            g = Graphics.FromImage(canvas);
            Invalidate();


            hsDay = new List<Highscore>();
            hsWeek = new List<Highscore>();
            hsMonth = new List<Highscore>();
            hsEver = new List<Highscore>();

            // In score-entry mode the NameEntry dialog runs modally inside the constructor, so it
            // is shown and disposed before this form appears.
            if (!viewOnly)
            {
                NameEntry ne = new NameEntry();
                ne.ShowDialog();
                ne.Dispose();
            }
        }

        /// <summary>
        /// Left empty so the form background is not erased; the canvas copy in OnPaint covers the
        /// form instead.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // do nothing (no rendering of standard background)
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);


            //background
            g.DrawImage(Textures.texBackHs, 0, 0);


            //buttons
            if (btn1Down) g.DrawImage(Textures.texBtnHs1, 1, 6);
            if (btn2Down) g.DrawImage(Textures.texBtnHs2, 296, 6);
            if (btn3Down) g.DrawImage(Textures.texBtnHs3, 3, 670);
            if (btn4Down) g.DrawImage(Textures.texBtnHs4, 3, 734);
            if (btn5Down) g.DrawImage(Textures.texBtnHs5, 241, 670);
            if (btn6Down) g.DrawImage(Textures.texBtnHs6, 241, 734);


            if (!loaded) //not yet loaded
            {
                if (Globals.german)
                {
                    g.DrawString("Um deinen Highscore einzutragen", font2, new SolidBrush(Color.Black), new RectangleF(46, 276, 400, 60));
                    g.DrawString("und die der anderen Spieler", font2, new SolidBrush(Color.Black), new RectangleF(82, 314, 400, 60));
                    g.DrawString("herunterzuladen klicke bitte auf", font2, new SolidBrush(Color.Black), new RectangleF(60, 352, 400, 60));
                    g.DrawString("\"Aktualisieren\"", font2, new SolidBrush(Color.Black), new RectangleF(160, 390, 400, 60));
                }
                else
                {
                    g.DrawString("To send your Score online", font2, new SolidBrush(Color.Black), new RectangleF(91, 276, 400, 60));
                    g.DrawString("and download other player's", font2, new SolidBrush(Color.Black), new RectangleF(82, 314, 400, 60));
                    g.DrawString("scores please click on", font2, new SolidBrush(Color.Black), new RectangleF(100, 352, 400, 60));
                    g.DrawString("\"Refresh\"", font2, new SolidBrush(Color.Black), new RectangleF(195, 390, 400, 60));
                 }
            }
            else //already loaded...
            {
                // viewMode only ever takes the four values set in the mouse-up handler, so one
                // branch always assigns the list.
                List<Highscore> currentList = null;

                if (viewMode == URL_TYPE.DAY)
                    currentList = hsDay;
                else if (viewMode == URL_TYPE.WEEK)
                    currentList = hsWeek;
                else if (viewMode == URL_TYPE.MONTH)
                    currentList = hsMonth;
                else if (viewMode == URL_TYPE.ALL)
                    currentList = hsEver;


                //render the list
                int i = 1;
                // Rows start at i = 1, so the first entry is drawn at y = 125 + 38 = 163 and the
                // tenth at 505. Nothing limits how many rows are drawn.
                foreach (Highscore h in currentList)
                {
                    Color color = Color.Black;

                    // Any entry with both the same score and the same name as the player is drawn
                    // red, so several rows can be red.
                    if (Globals.playerLastScore == h.score && Globals.playerName == h.name)
                        color = Color.Red;

                    g.DrawString(i + ".   " + h.ToString(), font1, new SolidBrush(color), new RectangleF(55, 125 + i * 38, 600, 60));
                    i++;
                }
            }


            // Everything is drawn into canvas first and then copied to the screen in a single
            // call.
            e.Graphics.DrawImage(canvas, 0, 0);
        }


        private void Highscores_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only marks the button as pressed and plays the click. The action waits for a
            // mouse-up inside the same rectangle.
            if (e.X > 2 && e.X < 288 && e.Y > 9 && e.Y < 63)
            {
                btn1Down = true;
                SoundPlayer.play("btn1.wav");
            }

            if (e.X > 296 && e.X < 475 && e.Y > 9 && e.Y < 63)
            {
                btn2Down = true;
                SoundPlayer.play("btn1.wav");
            }

            if (e.X > 5 && e.X < 236 && e.Y > 670 && e.Y < 736)
            {
                btn3Down = true;
                SoundPlayer.play("btn1.wav");
            }

            if (e.X > 5 && e.X < 236 && e.Y > 736 && e.Y < 792)
            {
                btn4Down = true;
                SoundPlayer.play("btn1.wav");
            }

            if (e.X > 242 && e.X < 475 && e.Y > 670 && e.Y < 737)
            {
                btn5Down = true;
                SoundPlayer.play("btn1.wav");
            }

            if (e.X > 242 && e.X < 475 && e.Y > 736 && e.Y < 792)
            {
                btn6Down = true;
                SoundPlayer.play("btn1.wav");
            }

            Invalidate();
        }

        private void Highscores_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Both top buttons are released on every mouse-up. The tab flags change only when a
            // tab is hit.
            btn1Down = btn2Down = false;


            if (e.X > 2 && e.X < 288 && e.Y > 9 && e.Y < 63)
            {
                // Once a score-entry form has loaded, further refresh presses do nothing, so the
                // score is not sent again. A view-only form downloads again on each press.
                if (loaded && !viewOnly)
                {
                    Invalidate();
                    return;
                }

                Vibration.vibrate();
                SoundPlayer.play("btn2.wav");

                // The upload runs before the downloads. Any exception, from the network or from
                // parsing a reply, ends in the catch. Lists already reassigned keep their new
                // contents, and loaded keeps its old value.
                try
                {
                    //send highscore
                    if (!viewOnly)
                        SQL.storeHighscore(Globals.playerName, Globals.playerLastScore);

                    //load highscore
                    hsDay = SQL.getHighscoresDay();
                    hsWeek = SQL.getHighscoresWeek();
                    hsMonth = SQL.getHighscoresMonth();
                    hsEver = SQL.getHighscoresAllTime();
                }
                catch (Exception)
                {
                    MessageBox.Show("Bei der Übertragung ist ein Fehler aufgetreten. Besteht eine Internetverbindung?");
                    Invalidate();
                    return;
                }

                loaded = true;
            }

            // Close ends this modal dialog and returns control to the ShowDialog call that opened
            // it.
            if (e.X > 296 && e.X < 475 && e.Y > 9 && e.Y < 63)
            {
                Vibration.vibrate();
                SoundPlayer.play("btn2.wav");
                Close();
                return;
            }

            // Each tab sets viewMode and clears the other three flags. The lists are not
            // downloaded again; OnPaint only redraws from what was already loaded.
            if (e.X > 5 && e.X < 236 && e.Y > 670 && e.Y < 736)
            {
                viewMode = URL_TYPE.DAY;
                Vibration.vibrate();
                SoundPlayer.play("btn2.wav");

                btn3Down = true;
                btn4Down = btn5Down = btn6Down = false;
            }

            if (e.X > 5 && e.X < 236 && e.Y > 736 && e.Y < 792)
            {
                // The bottom-left tab selects MONTH and the upper-right tab selects WEEK, so
                // screen position does not follow the order of the periods.
                viewMode = URL_TYPE.MONTH;
                Vibration.vibrate();
                SoundPlayer.play("btn2.wav");

                btn4Down = true;
                btn3Down = btn5Down = btn6Down = false;
            }

            if (e.X > 242 && e.X < 475 && e.Y > 670 && e.Y < 737)
            {
                viewMode = URL_TYPE.WEEK;
                Vibration.vibrate();
                SoundPlayer.play("btn2.wav");

                btn5Down = true;
                btn4Down = btn3Down = btn6Down = false;
            }

            if (e.X > 242 && e.X < 475 && e.Y > 736 && e.Y < 792)
            {
                viewMode = URL_TYPE.ALL;
                Vibration.vibrate();
                SoundPlayer.play("btn2.wav");

                btn6Down = true;
                btn4Down = btn3Down = btn5Down = false;
            }

            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this hooks up the mouse handlers, so the form takes no input until it
        /// has run.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(240, 320);
            this.Location = new Point(0, 0);
            this.Name = "Highscores";
            this.Text = "Highscores";
            this.WindowState = FormWindowState.Maximized;
            this.MouseUp += new MouseEventHandler(this.Highscores_MouseUp);
            this.MouseDown += new MouseEventHandler(this.Highscores_MouseDown);
            this.ResumeLayout(false);
        }
    }
}
