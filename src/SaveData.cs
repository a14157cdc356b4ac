using System;
using System.IO;

namespace BallGame {
	static class SaveData {

		//Anzahl verbeliebender "Testrunden"
		public static int numStartsLeft = 0;

		//shareware-code des Benutzers
		public static string userCode = "60039";

		//sprache
		public static bool german = false;


		//Spieler- und ber. Daten speichern/laden
		public static void load() {
			//Im Windowsverzeichnis ist auch die Datei gespeichert.
			string fileName= @"\Windows\LS_ttemp.ncb";

			string allData;
			FileStream fs;
			try {
				fs = new FileStream(fileName, FileMode.Open);
			} catch (Exception) {
				//first start -> make save-file
				SaveData.userCode = "60039";
				// A first start gets four trial runs; the file is written and reopened so reading
				// below has one path.
				SaveData.numStartsLeft=4;
				german = false;
				
				SaveData.save();
				fs = new FileStream(fileName, FileMode.Open);
			}

			// Fixed layout: index 6 holds numStartsLeft, 13 to 17 the user code; numStartsLeft
			// must stay 0 to 9 or later indexes shift.
			StreamReader sr = new StreamReader(fs);
			allData = sr.ReadLine();
			sr.Close();
			fs.Close();

			//Anzahl der restlichen Starts
			SaveData.numStartsLeft = allData[6]-'0';
	
			//Shareware-Code holen
			userCode = ""+(allData[13]-'0')+(allData[14]-'0')+(allData[15]-'0')+(allData[16]-'0')+(allData[17]-'0');

			//Spielername holen (ohne die angehängte Sprach-Ziffer)
			int nameStart = allData.IndexOf('#')+1;
			// The name runs from the first '#' up to the last character, which is the language
			// digit.
			Globals.playerName = allData.Substring(nameStart, Math.Max(0, allData.Length - nameStart - 1));

			//deutsch?
			if (allData.EndsWith("1")) {
				Globals.german = true;
			}
		}

		public static void save() {
			int de = 0;
			if (Globals.german) de =1;


			//userCode mit einbauen Datei hat dann die Form:
			//377021n542660xxxxx339472#NameD
		
			string allData = "377021"
				+ ((int)SaveData.numStartsLeft).ToString()
				+ "542660"
				+ SaveData.userCode
				+ "339472#" + Globals.playerName 
				+ de.ToString();
			

			string fileName= @"\Windows\LS_ttemp.ncb";

			FileStream fs = new FileStream(fileName, FileMode.Create);
			BinaryWriter bw = new BinaryWriter(fs);

			// Writing chars rather than the string avoids BinaryWriter's length prefix, so
			// ReadLine in load sees plain text.
			bw.Write(allData.ToCharArray());
			bw.Close();
			fs.Close();
		}
	}
}
