using System;
using System.IO;
using Xunit;

// The tests share the working folder and Globals, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BallGame.Tests
{
    static class TempFolder
    {
        /// <summary>
        /// Makes a fresh working folder, so save files of players and of other tests stay apart.
        /// </summary>
        public static void enter()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ballgame-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
        }
    }
}
