/*
 * Checks the online highscore round trip against a local python3 server started from the stubs
 * folder, and that NameEntry.takeName refuses an empty name and stores a given one. Each test runs
 * in the fresh folder that TempFolder.enter creates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

namespace BallGame.Tests
{
    public class HighscoreTests
    {
        public HighscoreTests()
        {
            TempFolder.enter();
        }

        static string stubs([CallerFilePath] string testFile = "")
        {
            // CallerFilePath fills in this source file's path at compile time, so the stubs folder
            // is found beside the tests folder wherever the tests run.
            return Path.Combine(Path.GetDirectoryName(testFile), "..", "stubs");
        }

        [Fact]
        public void SentScoresComeBackBestFirstInTheDayAndAllTimeLists()
        {
            // As the start command does: the stand-in on a free loopback port, reached through http_proxy.
            ProcessStartInfo info = new ProcessStartInfo("python3", Path.Combine(stubs(), "hsserver.py") + " 0");
            // Shell execution must be off for output redirection, which lets the port line be read
            // below.
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process server = Process.Start(info))
            {
                try
                {
                    Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + server.StandardOutput.ReadLine());

                    SQL.storeHighscore("Anna", 300);
                    SQL.storeHighscore("Ben", 500);

                    DateTime today = DateTime.Today;
                    foreach (List<Highscore> list in new[] { SQL.getHighscoresDay(), SQL.getHighscoresAllTime() })
                    {
                        Assert.Equal(2, list.Count);
                        Assert.Equal("Ben", list[0].name);
                        Assert.Equal(500, list[0].score);
                        Assert.Equal("Anna", list[1].name);
                        Assert.Equal(new DateTime(list[1].year, list[1].month, list[1].day), today);
                    }
                }
                finally
                {
                    // Killing in finally stops the server even when an assertion fails.
                    server.Kill();
                }
            }
        }

        [Fact]
        public void NameEntryRefusesAnEmptyNameAndStoresAGivenOne()
        {
            SaveData.load();
            Globals.playerName = "Anna";

            Assert.False(NameEntry.takeName(""));
            Assert.Equal("Anna", Globals.playerName);

            Assert.True(NameEntry.takeName("Ben"));
            // Clearing the name first shows that the later load, not the earlier takeName call,
            // brings back "Ben".
            Globals.playerName = "";
            SaveData.load();
            Assert.Equal("Ben", Globals.playerName);
        }
    }
}
