/*
 * Loads the game's bitmaps from resources embedded in the assembly into public static fields that
 * other code reads directly. The two loader images are loaded on the calling thread, and
 * everything else is loaded on a background thread started by startLoading, which raises progress
 * from 2 to 100 as it goes. Neutral images come from one resource folder for every setting; the
 * rest come from one of two folders picked by Globals.german. A resource that fails to load shows
 * a message box, and its loader returns null.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Reflection;

namespace BallGame
{
    static class Textures
    {

        /// <summary>
        /// Seven frames, with index 0 to 6 holding boom1.png to boom7.png.
        /// </summary>
        public static Bitmap[] texBoom;
        public static Bitmap texBackground;
        /// <summary>
        /// Nine entries. Indexes 0 to 3 are filled at progress 24 and indexes 4 to 8 at progress
        /// 36, so the upper slots stay null until then.
        /// </summary>
        public static Bitmap[] texBalls;
        public static Bitmap texMarker;
        public static Bitmap texBtnSound, texBtnQuit;
        public static Bitmap texDialog, texBtnGo1, texBtnGo2;
        public static Bitmap texBackHs;
        public static Bitmap texBtnHs1, texBtnHs2, texBtnHs3, texBtnHs4, texBtnHs5, texBtnHs6;
        public static Bitmap texBackMenu;
        public static Bitmap texBtnMenu1, texBtnMenu2, texBtnMenu3, texBtnMenu4;

        public static Bitmap name, btnName;

        public static Bitmap shader;

        public static Bitmap font;

        public static Bitmap texLoad1, texLoad2;

        public static Bitmap texBtnGo3;
        public static Bitmap texBtnTut1, texBtnTut2, texBtnTut3;

        public static Bitmap bVib, bSound;

        public static Bitmap[] texTut;

        /// <summary>
        /// Written only by the loading thread and read from other threads. volatile makes each new
        /// value visible to readers without locking. 100 is written after the last field is
        /// assigned, so code that waits for 100 sees every field set.
        /// </summary>
        public static volatile int progress = 0;

        /// <summary>
        /// Runs synchronously on the caller's thread, so these two images can be ready before
        /// startLoading begins the longer load.
        /// </summary>
        public static void loadLoaderTextures()
        {
            texLoad1 = new Bitmap(Textures.loadBitmapFromMemoryNeutral("load1.png"));
            texLoad2 = new Bitmap(Textures.loadBitmapFromMemoryNeutral("load2.png"));
        }

        /// <summary>
        /// Returns at once without waiting. Each call starts a new thread that reassigns every
        /// field, and fields stay null until that thread reaches them.
        /// </summary>
        public static void startLoading()
        {
            Thread t1 = new Thread(new ThreadStart(loadTexturesThread));
            t1.Start();
        }


        /// <summary>
        /// Shared drawing attributes, created by the loading thread. They stay null until that
        /// thread starts running.
        /// </summary>
        public static ImageAttributes Attr;

        private static void loadTexturesThread()
        {

            Attr = new ImageAttributes();
            // The low and high keys are equal, so only pure magenta (255, 0, 255) becomes
            // transparent when an image is drawn with these attributes.
            Attr.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));


            // The checkpoints are rough weights of the work left, not counts of images. They only
            // ever increase: 2, 8, 15, 22, 24, 28 and onward up to 100.
            progress = 2;
            texBoom = new Bitmap[7];
            texBoom[0] = new Bitmap(Textures.loadBitmapFromMemoryNeutral("boom1.png"));
            texBoom[1] = new Bitmap(Textures.loadBitmapFromMemoryNeutral("boom2.png"));

            progress = 8;
            texBoom[2] = new Bitmap(Textures.loadBitmapFromMemoryNeutral("boom3.png"));
            texBoom[3] = new Bitmap(Textures.loadBitmapFromMemoryNeutral("boom4.png"));

            progress = 15;
            texBoom[4] = new Bitmap(Textures.loadBitmapFromMemoryNeutral("boom5.png"));
            texBoom[5] = new Bitmap(Textures.loadBitmapFromMemoryNeutral("boom6.png"));
            texBoom[6] = new Bitmap(Textures.loadBitmapFromMemoryNeutral("boom7.png"));

            progress = 22;
            texBackground = new Bitmap(Textures.loadBitmapFromMemory("background.jpg"));

            progress = 24;
            // The array is sized for nine entries here, but only four are filled now. The
            // remaining five are loaded after the tutorial images.
            texBalls = new Bitmap[9];
            texBalls[0] = new Bitmap(Textures.loadBitmapFromMemoryNeutral("ball1.png"));
            texBalls[1] = new Bitmap(Textures.loadBitmapFromMemoryNeutral("ball2.png"));
            texBalls[2] = new Bitmap(Textures.loadBitmapFromMemoryNeutral("ball3.png"));
            texBalls[3] = new Bitmap(Textures.loadBitmapFromMemoryNeutral("ball4.png"));

            progress = 28;
            // Seven tutorial pages, loaded from the language-specific folder.
            texTut = new Bitmap[7];

            texTut[0] = new Bitmap(Textures.loadBitmapFromMemory("tut1.jpg"));
            texTut[1] = new Bitmap(Textures.loadBitmapFromMemory("tut2.jpg"));
            texTut[2] = new Bitmap(Textures.loadBitmapFromMemory("tut3.jpg"));
            texTut[3] = new Bitmap(Textures.loadBitmapFromMemory("tut4.jpg"));

            progress = 30;
            texTut[4] = new Bitmap(Textures.loadBitmapFromMemory("tut5.jpg"));
            texTut[5] = new Bitmap(Textures.loadBitmapFromMemory("tut6.jpg"));
            texTut[6] = new Bitmap(Textures.loadBitmapFromMemory("tut7.jpg"));

           

            progress = 34;
            texBtnTut1 = new Bitmap(Textures.loadBitmapFromMemory("btnTut1.jpg"));
            texBtnTut2 = new Bitmap(Textures.loadBitmapFromMemory("btnTut2.jpg"));
            texBtnTut3 = new Bitmap(Textures.loadBitmapFromMemory("btnTut3.jpg"));

            progress = 36;
            // These fill texBalls indexes 4 to 8, completing the array started earlier.
            texBalls[4] = new Bitmap(Textures.loadBitmapFromMemoryNeutral("joker.png"));
            texBalls[5] = new Bitmap(Textures.loadBitmapFromMemoryNeutral("stone2.png"));
            texBalls[6] = new Bitmap(Textures.loadBitmapFromMemoryNeutral("stone1.png"));
            texBalls[7] = new Bitmap(Textures.loadBitmapFromMemoryNeutral("x2.png"));
            texBalls[8] = new Bitmap(Textures.loadBitmapFromMemoryNeutral("x4.png"));
            bVib = new Bitmap(Textures.loadBitmapFromMemoryNeutral("bVib.png"));
            bSound = new Bitmap(Textures.loadBitmapFromMemoryNeutral("bSound.png"));

            progress = 42;
            texMarker = new Bitmap(Textures.loadBitmapFromMemoryNeutral("marker.png"));
            texBtnSound = new Bitmap(Textures.loadBitmapFromMemory("btnSound.jpg"));
            texBtnQuit = new Bitmap(Textures.loadBitmapFromMemory("btnQuit.jpg"));


            progress = 50;
            texDialog = new Bitmap(Textures.loadBitmapFromMemory("gameover.png"));
            texBtnGo1 = new Bitmap(Textures.loadBitmapFromMemory("goBtn1.jpg"));
            texBtnGo2 = new Bitmap(Textures.loadBitmapFromMemory("goBtn2.jpg"));
            texBtnGo3 = new Bitmap(Textures.loadBitmapFromMemory("goBtn3.jpg"));

            progress = 58;
            texBackHs = new Bitmap(Textures.loadBitmapFromMemory("highscores.jpg"));


            progress = 65;
            texBtnHs1 = new Bitmap(Textures.loadBitmapFromMemory("btnhs1.jpg"));
            texBtnHs2 = new Bitmap(Textures.loadBitmapFromMemory("btnhs2.jpg"));
            texBtnHs3 = new Bitmap(Textures.loadBitmapFromMemory("btnhs3.jpg"));
            texBtnHs4 = new Bitmap(Textures.loadBitmapFromMemory("btnhs4.jpg"));
            texBtnHs5 = new Bitmap(Textures.loadBitmapFromMemory("btnhs5.jpg"));
            texBtnHs6 = new Bitmap(Textures.loadBitmapFromMemory("btnhs6.jpg"));

            progress = 75;
            texBackMenu = new Bitmap(Textures.loadBitmapFromMemory("menu.jpg"));

            progress = 80;
            texBtnMenu1 = new Bitmap(Textures.loadBitmapFromMemory("btnmenu1.jpg"));
            texBtnMenu2 = new Bitmap(Textures.loadBitmapFromMemory("btnmenu2.jpg"));
            texBtnMenu3 = new Bitmap(Textures.loadBitmapFromMemory("btnmenu3.jpg"));
            texBtnMenu4 = new Bitmap(Textures.loadBitmapFromMemory("btnmenu4.jpg"));

            progress = 90;
            name = new Bitmap(Textures.loadBitmapFromMemory("name.png"));
            btnName = new Bitmap(Textures.loadBitmapFromMemory("btnname.jpg"));


            shader = new Bitmap(Textures.loadBitmapFromMemoryNeutral("shader.png"));


            font = new Bitmap(Textures.loadBitmapFromMemoryNeutral("font.png"));

            // Set last, after font is assigned, so it marks the end of the whole load.
            progress = 100;
        }

        /// <summary>
        /// Builds the resource name by prefixing BallGame.ResNeutral. to the file name, so
        /// ball1.png becomes BallGame.ResNeutral.ball1.png. Any exception is shown to the user in a
        /// message box, and the method then returns null.
        /// </summary>
        private static Bitmap loadBitmapFromMemoryNeutral(string filename)
        {
            Bitmap bmp = null;
            try
            {
                bmp = new System.Drawing.Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("BallGame.ResNeutral." + filename));
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Cannot load " + filename + ". Error:\n\r" + ex.ToString());
            }
            return bmp;
        }

        /// <summary>
        /// Behaves like loadBitmapFromMemoryNeutral, except that the folder part of the resource
        /// name depends on Globals.german. For example, when german is false, tut1.jpg resolves to
        /// BallGame.ResEng.tut1.jpg.
        /// </summary>
        private static Bitmap loadBitmapFromMemory(string filename)
        {
            Bitmap bmp = null;
            try
            {
                string res = "ResEng";
                // Globals.german is read at the moment each image is loaded. If it changes while
                // the thread is running, later images can come from the other folder.
                if (Globals.german) res = "ResGer";
                bmp = new System.Drawing.Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("BallGame." + res + "." + filename));
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Cannot load " + filename + ". Error:\n\r" + ex.ToString());
            }
            return bmp;
        }
    }
}
