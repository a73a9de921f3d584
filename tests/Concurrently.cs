#region "Using"
using System;
using System.Linq;
using System.Threading.Tasks;
#endregion

namespace BelvaNor.SoldeNix.Tests
{
    internal static class Concurrently
    {
        /// <summary>
        /// Runs Body on 4 threads of its own at once; what any of them throws comes back as an
        /// AggregateException.
        /// </summary>
        public static void OnFourThreads(Action Body)
        {
            Task.WaitAll(Enumerable.Range(0, 4)
                .Select(Index => Task.Factory.StartNew(Body, TaskCreationOptions.LongRunning))
                .ToArray());
        }
    }
}
