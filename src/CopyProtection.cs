using System;

namespace BallGame {
	static class CopyProtection {
	
		/// <summary>
		/// User-Code (id) wird in einen aktivierungs-Code verschlüsselt.
		/// </summary>
		/// <param name="id">User-Code in der Form 12345</param>
		/// <param name="code">der vom Benutzer eingegebe Code in der Form 12345.</param>
		/// <returns> ist der Code korrekt?</returns>
		public static bool testStrings(string id, string code) {
			//generiere den aktivierungs Code
			string codeCompare = encryptID(id);

			//Codes als Zahlen auswerten
			int c1 = int.Parse( codeCompare );
			// Compared as numbers, so leading zeros do not matter; a non-numeric code throws
			// FormatException.
			int c2 = int.Parse( code );

			//vergleichen
			return (c1 == c2);		
		}

		//primitiver Algorithmus, um den Code zu vertun.
		public static string encryptID(string id) {
			// id needs at least five characters. Example: 12345 permutes to 53124 and comes out as
			// 15463.
			string trueId="";

			//Ziffern permutieren
			trueId += id[4];
			trueId += id[2];
			trueId += id[0];
			trueId += id[1];
			trueId += id[3];

			//jeden Buchstaben in eine Zahl umwandeln
			int n0 = trueId[0]-48;
			int n1 = trueId[1]-48;
			int n2 = trueId[2]-48;
			int n3 = trueId[3]-48;
			int n4 = trueId[4]-48;

			//die Ziffern verändern
			n0 *= 2;
			n0 %= 10;

			n4 *= 2;
			n4 %= 10;

			// Doubling before adding one matters: 5 gives 1 here, the other order would give 2.
			n0 ++;
			n0 %= 10;

			n1 += 2;
			n1 %= 10;

			n2 += 3;
			n2 %= 10;

			n3 += 4;
			n3 %= 10;

			n4 += 5;
			n4 %= 10;

			//Zahl in einen String umwandeln
			return ""+n0+n1+n2+n3+n4;
		}

		//Url
		public static string getUrl(URL_TYPE ut) {
			string url = "";

			//Webseite
			url += "http://" ;
			// Any type other than DAY, WEEK or MONTH gets the all-time list.
			url += "www.highscores.example/Jumba/";

			//script auswählen
			if (ut == URL_TYPE.DAY) url += "hsDay";
			else if (ut == URL_TYPE.WEEK) url += "hsWeek";
			else if (ut == URL_TYPE.MONTH) url += "hsMonth";
			else url += "hsAll";

			//Rest
			char[] rest = {'.','o','g','p'};
			byte[] bs = {0,1,1,0};
			for (int i=0; i < rest.Length; i++) {
				rest[i] = (char)(rest[i] + bs[i]);
			}

			url += new string(rest);

			return url;

		}
	
	}
}
