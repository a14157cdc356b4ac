using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;

namespace BallGame {
	static class SoundPlayer {
	
		//Diverse Flags für PlaySound.
		private enum Flags:int
		{
			SND_SYNC           = 0x0000, // play synchronously (default) 
			SND_ASYNC          = 0x0001, // play asynchronously 
			SND_NODEFAULT      = 0x0002, // silence (!default) if sound not found 
			SND_MEMORY         = 0x0004, // lpszSoundName points to a memory file
			SND_LOOP           = 0x0008, // loop the sound until next sndPlaySound 
			SND_NOSTOP         = 0x0010, // don't stop any currently playing sound 
			SND_NOWAIT         = 0x00002000, // don't wait if the driver is busy 
			SND_ALIAS          = 0x00010000, // name is a registry alias 
			SND_ALIAS_ID       = 0x00110000, // alias is a predefined ID
			SND_FILENAME       = 0x00020000, // name is file name 
			SND_RESOURCE       = 0x00040004  // name is resource name or atom 
		}

		[DllImport ("coredll.dll")]
		private static extern int PlaySound(string lpszName, int hModule, int dwFlags);

		//das gerade spielende Sound-Array bleibt angeheftet, bis der nächste Sound es ablöst
		private static GCHandle playing;

		/// <summary>
		/// Die WCE Version von Windows arbeitet etwas anders. Hier die Imports aus dem SDF
		/// </summary>
		/// <param name="szSound">Sound-Reourclen-ID, -Name oder Pfad</param>
		/// <param name="hMod">Module Handle der einbettenden DLL (oder NULl)</param>
		/// <param name="flags">Optionen</param>
		[DllImport("CoreDll.DLL", EntryPoint="PlaySound", SetLastError=true)]
			private extern static int WCE_PlaySound(string szSound, IntPtr hMod, int flags);
		/// <summary>
		/// Byte-array overload: with SND_MEMORY the first argument is the whole sound file in
		/// memory, not a name.
		/// </summary>
		[DllImport("CoreDll.DLL", EntryPoint="PlaySound", SetLastError=true)]
			private extern static int WCE_PlaySoundBytes(byte [] szSound, IntPtr hMod, int flags);


		/// <summary>
		/// fname must name an embedded resource under BallGame.ResNeutral; otherwise the stream is
		/// null and the read below throws when sound is on.
		/// </summary>
		public static void play(string fname) {
			//haben wir eine Sounddatei?
			Stream soundFileStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(@"BallGame.ResNeutral."+fname);

			// The stream is opened even with sound off; only reading and playback are skipped.
			if (Globals.doSound) {
				//füge alles in ein Speicher-Array
				byte[] sndArray = new byte[soundFileStream.Length];
				soundFileStream.Read(sndArray, 0, (int)soundFileStream.Length);

				// SND_ASYNC returns at once, so the game loop keeps running while the sound plays.
				// The array stays pinned until the next sound has stopped this one.
				GCHandle handle = GCHandle.Alloc(sndArray, GCHandleType.Pinned);
				SoundPlayer.WCE_PlaySoundBytes(sndArray, System.IntPtr.Zero, 
					(int)SoundPlayer.Flags.SND_ASYNC|(int)SoundPlayer.Flags.SND_MEMORY );
				if (playing.IsAllocated) playing.Free();
				playing = handle;
			}
			soundFileStream?.Close();
		}

	}
}
