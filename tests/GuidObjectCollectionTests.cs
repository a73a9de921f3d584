/*
 * Tests that GuidObjectCollection files each item under its own GUID, rejects the same item twice
 * and loses none of 200000 items added from four threads at once.
 */
#region "Using"
using System;
using Xunit;
#endregion

namespace BelvaNor.SoldeNix.Tests
{
    public class GuidObjectCollectionTests
    {
        private class Item : IGuidIdentifiedObject
        {
            /// <summary>
            /// Each Item takes a new GUID when it is constructed, so every item in the threaded
            /// test has a distinct key.
            /// </summary>
            public Guid GUID { get; } = Guid.NewGuid();
        }

        [Fact]
        public void AddFilesItemUnderItsOwnGuid()
        {
            GuidObjectCollection<Item> Collection = new GuidObjectCollection<Item>();
            Item Element = new Item();

            Collection.Add(Element);

            Assert.Same(Element, Collection[Element.GUID]);
            Assert.Throws<ArgumentException>(() => Collection.Add(Element));
        }

        [Fact]
        public void AddsFromSeveralThreadsAllLand()
        {
            GuidObjectCollection<Item> Collection = new GuidObjectCollection<Item>();

            Concurrently.OnFourThreads(() =>
            {
                for (int Index = 0; Index < 50000; Index++)
                {
                    Collection.Add(new Item());
                }
            });

            Assert.Equal(200000, Collection.Count);
        }
    }
}
