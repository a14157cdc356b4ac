/*
 * Checks that SaveData2 round-trips the sound and vibration switches, and that Vibration.vibrate
 * and SoundPlayer.play run without throwing while both switches are on.
 */
using Xunit;

namespace BallGame.Tests
{
    public class DeviceTests
    {
        public DeviceTests()
        {
            TempFolder.enter();
        }

        [Fact]
        public void SoundAndVibrationSwitchesSurviveSaveAndLoad()
        {
            Globals.doSound = true;
            Globals.doVibration = true;
            SaveData2.load();
            Assert.True(Globals.doSound && Globals.doVibration);

            Globals.doSound = false;
            // Writes "01": sound off, vibration on; load then restores both over the changed
            // values.
            SaveData2.save();
            Globals.doSound = true;
            Globals.doVibration = false;
            SaveData2.load();

            Assert.False(Globals.doSound);
            Assert.True(Globals.doVibration);
            // Restores the sound switch for later tests that share Globals.
            Globals.doSound = true;
        }

        [Fact]
        public void VibrationAndSoundRunThroughTheDeviceLibrary()
        {
            Globals.doSound = true;
            Globals.doVibration = true;

            Vibration.vibrate();
            SoundPlayer.play("btn1.wav");
        }
    }
}
