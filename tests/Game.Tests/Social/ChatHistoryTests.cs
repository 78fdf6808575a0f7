using Xunit;

namespace Game.Tests.Social
{
    public class ChatHistoryTests
    {
        // The chat history keeps the latest lines and walks them from either end.
        [Fact]
        public void ChatHistoryKeepsTheLatestLines()
        {
            ThreadSafeCircularQueue<string> queue = new ThreadSafeCircularQueue<string>(3);
            foreach (string s in new[] { "a", "b", "c", "d" })
                queue.ForcedEnqueue(s);
            Assert.Equal(3, queue.Count);
            Assert.Equal("b", queue.GetFirstData());
            Assert.True(queue.NextIndexIsValid());
            Assert.Equal("c", queue.GetNextData());
            Assert.Equal("d", queue.GetLastData());
            Assert.False(queue.NextIndexIsValid());
            Assert.Equal("c", queue.GetPrevData());
        }
    }
}
