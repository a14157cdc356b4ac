using System;
using System.IO;

namespace BallGame {
	/// <summary>
	/// Keeps Globals.doSound and Globals.doVibration in a file of their own beside SaveData's.
	/// </summary>
	static class SaveData2 {

		//liegt neben der Datei von SaveData
		private const string fileName = @"\Windows\LS_ttemp2.ncb";

		//Einstellungen laden; ohne Datei bleiben die Standardwerte (beides an)
		public static void load() {
			string allData;
			try {
				StreamReader sr = new StreamReader(fileName);
				allData = sr.ReadLine();
				sr.Close();
			} catch (Exception) {
				return;
			}

			// Index 0 holds the sound switch, index 1 the vibration switch, each '1' for on.
			Globals.doSound = allData[0] == '1';
			Globals.doVibration = allData[1] == '1';
		}

		public static void save() {
			string allData = (Globals.doSound ? "1" : "0") + (Globals.doVibration ? "1" : "0");

			StreamWriter sw = new StreamWriter(fileName);
			sw.Write(allData);
			sw.Close();
		}
	}
}
