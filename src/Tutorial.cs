/*
 * Seven-page tutorial, shown as the full-screen images Textures.texTut[0] to texTut[6] drawn
 * through a 480×800 bitmap. The left button steps back and the right button steps forward.
 * Pressing left on page 0 or right on page 6 closes the form. Mouse-down only lights the button
 * and plays a click; mouse-up takes the step.
 */
using System.Windows.Forms;

using System.Drawing;

namespace BallGame
{
    public class Tutorial : Form
    {
        Bitmap canvas;
        Graphics g;

        /// <summary>
        /// Kept within 0 to 6 by the mouse-up handler, and used as the index into texTut.
        /// </summary>
        int page = 0;

        bool btn1Down = false, btn2Down = false;

        private System.ComponentModel.IContainer components = null;
        private MainMenu mainMenu1;

        public Tutorial()
        {
            this.InitializeComponent();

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

            g.DrawImage(Textures.texTut[page], 0, 0);

            // The pressed images depend on the page. On the first and last page the button that
            // closes shows texBtnTut1. Otherwise the left button shows texBtnTut3 and the right
            // button shows texBtnTut2.
            if (page == 0)
            {
                if (btn1Down) g.DrawImage(Textures.texBtnTut1, 13, 745);
                if (btn2Down) g.DrawImage(Textures.texBtnTut2, 324, 745);
            }
            else if (page == 6)
            {
                if (btn1Down) g.DrawImage(Textures.texBtnTut3, 13, 745);
                if (btn2Down) g.DrawImage(Textures.texBtnTut1, 324, 745);
            }
            else
            {
                if (btn1Down) g.DrawImage(Textures.texBtnTut3, 13, 745);
                if (btn2Down) g.DrawImage(Textures.texBtnTut2, 324, 745);
            }

            e.Graphics.DrawImage(canvas, 0, 0);
        }

        private void Tutorial_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.X > 13 && e.X < 153 && e.Y > 745 && e.Y < 790)
            {
                btn1Down = true;
                SoundPlayer.play("btn1.wav");
            }

            if (e.X > 324 && e.X < 464 && e.Y > 745 && e.Y < 790)
            {
                btn2Down = true;
                SoundPlayer.play("btn1.wav");
            }

            Invalidate();
        }

        private void Tutorial_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            btn1Down = btn2Down = false;


            if (e.X > 13 && e.X < 153 && e.Y > 745 && e.Y < 790)
            {
                Vibration.vibrate();
                SoundPlayer.play("btn2.wav");

                // On page 0, back closes the form instead of moving to page -1.
                if (page > 0)
                    page--;
                else
                    Close();
            }

            if (e.X > 324 && e.X < 464 && e.Y > 745 && e.Y < 790)
            {
                Vibration.vibrate();
                SoundPlayer.play("btn2.wav");

                // Page 6 is the last index used, so going past it closes the form rather than
                // reading texTut[7].
                if (page < 6)
                    page++;
                else
                    Close();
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
        /// The client size here is 480×800, the same as the canvas, while the other forms set
        /// 240×320.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(480, 800);
            this.Location = new Point(0, 0);
            this.Name = "Tutorial";
            this.Text = "Tutorial";
            this.WindowState = FormWindowState.Maximized;
            this.MouseUp += new MouseEventHandler(this.Tutorial_MouseUp);
            this.MouseDown += new MouseEventHandler(this.Tutorial_MouseDown);
            this.ResumeLayout(false);
        }
    }
}
