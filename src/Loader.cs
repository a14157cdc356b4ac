/*
 * Splash form that drives texture loading from its own paint loop. Each OnPaint reads
 * Textures.progress, draws a progress bar from two textures, waits 50 ms and invalidates itself,
 * so painting repeats until progress reaches 100. The first pass also calls Textures.startLoading.
 * At 100 the form hides itself, runs the Menu as a modal dialog and closes once the menu returns.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BallGame
{
    public class Loader : Form
    {
        private Graphics g;
        private Bitmap canvas;

        bool startedLoading = false;

        private System.ComponentModel.IContainer components = null;
        private MainMenu mainMenu1;


        public Loader()
        {
            InitializeComponent();

            // Only the loader textures are loaded here, for this form's own drawing. startLoading
            // is called later, from OnPaint.
            Textures.loadLoaderTextures();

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

            int progress = Textures.progress;

            if (progress >= 100)
            {
                // Hidden, the loading screen is never painted again behind the menu, which would
                // open a second menu from here.
                Hide();
                Menu m = new Menu();
                m.ShowDialog();
                Close();
                return;
            }

            g.Clear(Color.Black);

            g.DrawImage(Textures.texLoad1, new Point(40, 360));
            // The overlay is clipped to progress × 4 pixels from its left edge. At 37 that is 148
            // of 400 pixels.
            g.DrawImage(Textures.texLoad2, new Rectangle(40, 360, progress * 4, 100), new Rectangle(0, 0, progress * 4, 100), GraphicsUnit.Pixel);

            using (Font font = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular))
                g.DrawString("(v1.3) Loaded " + progress + "%", font, Brushes.Gray, new RectangleF(5, 5, 200, 100));

            e.Graphics.DrawImage(canvas, 0, 0);

            System.Threading.Thread.Sleep(50);

            // Guarded so startLoading runs only once, after the first frame has been shown.
            if (!startedLoading)
            {
                startedLoading = true;
                Textures.startLoading();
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

        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = SystemColors.InfoText;
            this.ClientSize = new Size(240, 320);
            this.Location = new Point(0, 0);
            this.Name = "Loader";
            this.Text = "Loader";
            this.WindowState = FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
    }
}
