/*
 * Tests NotificationID as a counter shared across threads, checking the numbers it hands out and
 * how TestAndSet moves it.
 */
#region "Using"
using System.Collections.Concurrent;
using System.Linq;
using Xunit;
#endregion

namespace BelvaNor.SoldeNix.Tests
{
    public class NotificationIDTests
    {
        [Fact]
        public void HandsOutRisingNumbersAndMovesOnlyUp()
        {
            NotificationID Counter = new NotificationID();

            Assert.Equal(1, Counter.GetID());
            // Raising the counter to 8 succeeds, so the next ID is 9. Lowering it to 3 then fails
            // and leaves the counter unchanged, so the ID after that is 10.
            Assert.True(Counter.TestAndSet(8));
            Assert.Equal(9, Counter.GetID());
            Assert.False(Counter.TestAndSet(3));
            Assert.Equal(10, Counter.GetID());
        }

        [Fact]
        public void GetIDFromSeveralThreadsGivesNoNumberTwice()
        {
            NotificationID Counter = new NotificationID();
            ConcurrentBag<int> IDs = new ConcurrentBag<int>();

            Concurrently.OnFourThreads(() =>
            {
                for (int Index = 0; Index < 50000; Index++)
                {
                    IDs.Add(Counter.GetID());
                }
            });

            Assert.Equal(200000, IDs.Distinct().Count());
        }
    }
}
