// Job 45 (tutorial): the tutorial kinds' comparer (TutorialManager keys its step counters by it).
using Xunit;

namespace Game.Tests.Lobby
{
    [Collection("Lobby")]
    public class TutorialTests
    {
        [Fact]
        public void TutorialKindsCompareByValue()
        {
            TUTORIAL_TYPEComparer cmp = new TUTORIAL_TYPEComparer();
            TutorialStruct.TUTORIAL_TYPE a = (TutorialStruct.TUTORIAL_TYPE)3;
            Assert.True(cmp.Equals(a, (TutorialStruct.TUTORIAL_TYPE)3));
            Assert.False(cmp.Equals(a, (TutorialStruct.TUTORIAL_TYPE)4));
            Assert.Equal(3, cmp.GetHashCode(a));
        }
    }
}
