/*
 * Shows the trial screen in German or English, depending on Globals.german, with the user code and
 * the trial-start count that the constructor reads through SaveData.load. The Activate button
 * passes the typed text to isRightCode, and the Try button calls useTrialStart. When either
 * succeeds, startGame runs; otherwise a message box in the chosen language explains the refusal.
 * isRightCode and useTrialStart are static and touch only SaveData, so they can be called without
 * clicking, but SaveData.load must have run first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BallGame
{
    /// <summary>
    /// The shareware start screen: shows the user code and the trial starts left, and starts the
    /// game (loading screen, then menu) for the right activation code or a trial start.
    /// </summary>
    public class Nag : Form
    {
        private System.ComponentModel.IContainer components = null;

        private Label labelInfo, labelCode, labelStarts;
        private TextBox textCode;
        private Button buttonActivate, buttonTry;

        public Nag()
        {
            InitializeComponent();

            // Must run before the texts below, since they show SaveData.userCode and
            // SaveData.numStartsLeft.
            SaveData.load();

            if (Globals.german)
            {
                labelInfo.Text = "Dies ist eine Testversion. Gib den Aktivierungs-Code ein oder spiele zur Probe.";
                labelCode.Text = "Dein Benutzer-Code: " + SaveData.userCode;
                labelStarts.Text = "Verbleibende Teststarts: " + SaveData.numStartsLeft;
                buttonActivate.Text = "Aktivieren";
                buttonTry.Text = "Testen";
            }
            else
            {
                labelInfo.Text = "This is a trial version. Enter the activation code or play a trial.";
                labelCode.Text = "Your user code: " + SaveData.userCode;
                labelStarts.Text = "Trial starts left: " + SaveData.numStartsLeft;
                buttonActivate.Text = "Activate";
                buttonTry.Text = "Try";
            }
        }

        /// <summary>
        /// Whether code is the activation code of this user code; an empty, non-numeric or too long
        /// code is wrong.
        /// </summary>
        public static bool isRightCode(string code)
        {
            try
            {
                // Only a FormatException or an OverflowException from the check becomes false; any
                // other exception reaches the caller.
                return CopyProtection.testStrings(SaveData.userCode, code);
            }
            catch (FormatException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
        }

        /// <summary>
        /// Uses up one trial start and stores it; false when none is left.
        /// </summary>
        public static bool useTrialStart()
        {
            // With one start left it drops to 0 and true is returned; at 0 or below nothing is
            // changed or saved and false comes back.
            if (SaveData.numStartsLeft <= 0)
                return false;

            SaveData.numStartsLeft--;
            // Saved at once, so the used start still counts if the program ends before the game is
            // played.
            SaveData.save();
            return true;
        }

        private void buttonActivate_Click(object sender, EventArgs e)
        {
            if (isRightCode(textCode.Text))
                startGame();
            else if (Globals.german)
                MessageBox.Show("Der Aktivierungs-Code ist falsch.");
            else
                MessageBox.Show("The activation code is wrong.");
        }

        private void buttonTry_Click(object sender, EventArgs e)
        {
            if (useTrialStart())
                startGame();
            else if (Globals.german)
                MessageBox.Show("Die Testzeit ist abgelaufen. Zum Weiterspielen wird der Aktivierungs-Code benötigt.");
            else
                MessageBox.Show("The trial is over. The activation code is needed to go on playing.");
        }

        private void startGame()
        {
            // ShowDialog blocks until the Loader form closes; only then is this hidden form
            // closed.
            Hide();
            new Loader().ShowDialog();
            Close();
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
            this.labelInfo = new Label();
            this.labelCode = new Label();
            this.labelStarts = new Label();
            this.textCode = new TextBox();
            this.buttonActivate = new Button();
            this.buttonTry = new Button();
            this.SuspendLayout();
            this.labelInfo.Location = new Point(20, 60);
            this.labelInfo.Size = new Size(440, 90);
            this.labelCode.Location = new Point(20, 170);
            this.labelCode.Size = new Size(440, 40);
            this.labelStarts.Location = new Point(20, 220);
            this.labelStarts.Size = new Size(440, 40);
            this.textCode.Location = new Point(20, 290);
            this.textCode.Size = new Size(440, 40);
            this.buttonActivate.Location = new Point(20, 360);
            this.buttonActivate.Size = new Size(200, 60);
            this.buttonActivate.Click += new EventHandler(this.buttonActivate_Click);
            this.buttonTry.Location = new Point(260, 360);
            this.buttonTry.Size = new Size(200, 60);
            this.buttonTry.Click += new EventHandler(this.buttonTry_Click);
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(480, 800);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.labelCode);
            this.Controls.Add(this.labelStarts);
            this.Controls.Add(this.textCode);
            this.Controls.Add(this.buttonActivate);
            this.Controls.Add(this.buttonTry);
            this.Font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Regular);
            this.Location = new Point(0, 0);
            this.Name = "Nag";
            this.Text = "Jumba";
            this.WindowState = FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
    }
}
