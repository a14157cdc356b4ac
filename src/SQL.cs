/*
 * Talks to the highscore web service through plain web requests. Each getter makes a new list, has
 * doRequest fetch the address that CopyProtection.getUrl returns for its period, and returns what
 * parsing added. storeHighscore sends a name and score as query parameters and ignores the reply
 * body. Nothing here catches errors, so request failures and malformed replies reach the caller as
 * exceptions.
 */
using System;

using System.Collections.Generic;
using System.Net;
using System.IO;


namespace BallGame
{
    static class SQL
    {
        /// <summary>
        /// The daily highscores.
        /// </summary>
        public static List<Highscore> getHighscoresDay()
        {
            List<Highscore> hs = new List<Highscore>();
            doRequest(CopyProtection.getUrl(URL_TYPE.DAY), hs);
            return hs;
        }

        /// <summary>
        /// The weekly highscores.
        /// </summary>
        public static List<Highscore> getHighscoresWeek()
        {
            List<Highscore> hs = new List<Highscore>();
            doRequest(CopyProtection.getUrl(URL_TYPE.WEEK), hs);
            return hs;
        }

        /// <summary>
        /// The monthly highscores.
        /// </summary>
        public static List<Highscore> getHighscoresMonth()
        {
            List<Highscore> hs = new List<Highscore>();
            doRequest(CopyProtection.getUrl(URL_TYPE.MONTH), hs);
            return hs;
        }

        /// <summary>
        /// The highscores.
        /// </summary>
        public static List<Highscore> getHighscoresAllTime()
        {
            List<Highscore> hs = new List<Highscore>();
            doRequest(CopyProtection.getUrl(URL_TYPE.ALL), hs);
            return hs;
        }


        /// <summary>
        /// Do a webrequest.
        /// </summary>
        private static void doRequest(string url, List<Highscore> hsList)
        {
            WebRequest req = WebRequest.Create(url);
            req.Credentials = CredentialCache.DefaultCredentials;

            // GetResponse throws on a network failure or an HTTP error status, before anything is
            // added to the list.
            WebResponse resp = req.GetResponse();
            Stream stream = resp.GetResponseStream();
            StreamReader reader = new StreamReader(stream);
            string respString = reader.ReadToEnd();
            Console.WriteLine(respString);
            // Closing the reader also closes the response stream.
            reader.Close();
            resp.Close();

            parseString(hsList, respString);
        }

        /// <summary>
        /// Store a highscore.
        /// </summary>
        public static void storeHighscore(string name, int score)
        {
            // The name is escaped so that spaces or & in it do not break the query. A null name is
            // sent as empty.
            WebRequest req = WebRequest.Create("http://www.highscores.example/Jumba/hsStore.php?name=" + Uri.EscapeDataString(name ?? "") + "&score=" + score);
            req.Credentials = CredentialCache.DefaultCredentials;

            WebResponse resp = req.GetResponse();
            resp.Close();
        }


        /// <summary>
        /// Each record ends with ';'. For "a;b;c" only "a" and "b" are parsed. Text after the last
        /// semicolon is dropped, and an empty reply adds nothing.
        /// </summary>
        private static void parseString(List<Highscore> hs, string s)
        {
            int pos = 0;
            for (int i = s.IndexOf(';', pos); i != -1; i = s.IndexOf(';', i + 1))
            {
                string subString = s.Substring(pos, i - pos);
                parseSubString(hs, subString);
                pos = i + 1;
            }
        }
        /// <summary>
        /// Splits one record into five comma-separated fields: name, score, day, month, year. For
        /// "Ann,1200,1,2,3", pos1 = 3 and pos2 = 8, which gives name "Ann" and score "1200"; the
        /// year runs to the end of the record. With fewer than five fields some Substring length
        /// turns negative and throws. A field that is not a number makes int.Parse throw.
        /// </summary>
        private static void parseSubString(List<Highscore> hs, string s)
        {
            int pos1 = s.IndexOf(',');
            int pos2 = s.IndexOf(',', pos1 + 1);
            int pos3 = s.IndexOf(',', pos2 + 1);
            int pos4 = s.IndexOf(',', pos3 + 1);

            string name = s.Substring(0, pos1);
            string score = s.Substring(pos1 + 1, pos2 - pos1 - 1);
            string day = s.Substring(pos2 + 1, pos3 - pos2 - 1);
            string month = s.Substring(pos3 + 1, pos4 - pos3 - 1);
            string year = s.Substring(pos4 + 1, s.Length - pos4 - 1);

            Highscore highscore = new Highscore(name, int.Parse(score), int.Parse(day), int.Parse(month), int.Parse(year));
            hs.Add(highscore);
        }
    }
}
