/*
 * Checks Nag's counting of trial starts and its refusal of bad activation codes, each test in a
 * fresh folder.
 */
using Xunit;

namespace BallGame.Tests
{
    public class NagTests
    {
        public NagTests()
        {
            TempFolder.enter();
        }

        [Fact]
        public void FirstStartGivesFourTrialStartsThatAreUsedUpAndSaved()
        {
            // Constructing Nag runs SaveData.load; the assertion expects four starts in a fresh
            // folder.
            using (new Nag())
                Assert.Equal(4, SaveData.numStartsLeft);

            for (int left = 3; left >= 0; left--)
            {
                Assert.True(Nag.useTrialStart());
                // Reloading shows that each decrement was saved.
                SaveData.load();
                Assert.Equal(left, SaveData.numStartsLeft);
            }

            Assert.False(Nag.useTrialStart());
        }

        [Fact]
        public void WrongEmptyLetteredAndLongCodesAreRefused()
        {
            using (new Nag())
            {
                // The Nag constructor has loaded SaveData.userCode, which the check compares
                // against.
                Assert.False(Nag.isRightCode("12345"));
                Assert.False(Nag.isRightCode(""));
                Assert.False(Nag.isRightCode("abc"));
                Assert.False(Nag.isRightCode("123456789012"));
            }
        }
    }
}
