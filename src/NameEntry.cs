/*
 * Shows a full-screen name prompt: a text box prefilled with Globals.playerName over the
 * Textures.name image, with one drawn button whose pressed image appears while the pointer is held
 * on it. Each paint goes into the 480x800 canvas bitmap first and is then copied to the screen in
 * one call. Releasing on the button passes the text to takeName, which stores a non-empty name
 * through SaveData.save and lets the form close; an empty name gets a message in the player's
 * language.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BallGame
{
    /// <summary>
    /// Asks the player's name before the score is sent online.
    /// </summary>
    public class NameEntry : Form
    {
        private System.ComponentModel.IContainer components = null;

        Bitmap canvas;
        Graphics g;

        bool btnDown = false;

        private TextBox textName;

        public NameEntry()
        {
            InitializeComponent();

            textName.Text = Globals.playerName;

            canvas = new Bitmap(480, 800);
            g = Graphics.FromImage(canvas);
            Invalidate();
        }

        /// <summary>
        /// Takes and stores a name; an empty one is refused.
        /// </summary>
        public static bool takeName(string name)
        {
            // Only length zero is refused; a name made of spaces is stored as it is.
            if (name.Length == 0)
                return false;

            Globals.playerName = name;
            SaveData.save();
            return true;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // do nothing (no rendering of standard background)
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            g.DrawImage(Textures.name, 0, 0);

            if (btnDown) g.DrawImage(Textures.btnName, 140, 450);

            e.Graphics.DrawImage(canvas, 0, 0);
        }

        private void NameEntry_MouseDown(object sender, MouseEventArgs e)
        {
            // The bounds are exclusive, so for whole-pixel positions the hit area is x 141 to 339
            // and y 451 to 519.
            if (e.X > 140 && e.X < 340 && e.Y > 450 && e.Y < 520)
            {
                btnDown = true;
                SoundPlayer.play("btn1.wav");
            }

            Invalidate();
        }

        private void NameEntry_MouseUp(object sender, MouseEventArgs e)
        {
            btnDown = false;
            Invalidate();

            // Only the release position is checked, so a press elsewhere that ends on the button
            // also submits.
            if (e.X > 140 && e.X < 340 && e.Y > 450 && e.Y < 520)
            {
                Vibration.vibrate();
                SoundPlayer.play("btn2.wav");

                if (takeName(textName.Text))
                    Close();
                else if (Globals.german)
                    MessageBox.Show("Bitte gib einen Namen ein.");
                else
                    MessageBox.Show("Please enter a name.");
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
            this.textName = new TextBox();
            this.SuspendLayout();
            this.textName.Font = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Regular);
            this.textName.Location = new Point(60, 360);
            this.textName.Size = new Size(360, 40);
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(480, 800);
            this.Controls.Add(this.textName);
            this.Location = new Point(0, 0);
            this.Name = "NameEntry";
            this.Text = "Name";
            this.WindowState = FormWindowState.Maximized;
            this.MouseUp += new MouseEventHandler(this.NameEntry_MouseUp);
            this.MouseDown += new MouseEventHandler(this.NameEntry_MouseDown);
            this.ResumeLayout(false);
        }
    }
}
