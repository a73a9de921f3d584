/*
 * Xunit tests that pin down how GuidDictionary is expected to behave: overwriting through the
 * indexer, rejecting a duplicate Add, unknown-key lookups, value searches, removal by key or
 * element, snapshot lists, non-generic enumeration and concurrent Add. Each test builds its own
 * dictionary from fresh random GUIDs, so no state is shared between tests.
 */
#region "Using"
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xunit;
#endregion

namespace BelvaNor.SoldeNix.Tests
{
    public class GuidDictionaryTests
    {
        [Fact]
        public void StoresAndLooksUp()
        {
            GuidDictionary<string> Dictionary = new GuidDictionary<string>();
            Guid First = Guid.NewGuid();
            Guid Second = Guid.NewGuid();
            string Value;

            Dictionary.Add(First, "a");
            Dictionary[Second] = "b";
            // Assigning through the indexer to an existing key replaces its value, so "b" is gone
            // and the count stays at 2.
            Dictionary[Second] = "c";

            Assert.Equal("a", Dictionary[First]);
            Assert.Equal("c", Dictionary[Second]);
            Assert.True(Dictionary.TryGetValue(First, out Value));
            Assert.Equal("a", Value);
            Assert.False(Dictionary.TryGetValue(Guid.NewGuid(), out Value));
            Assert.True(Dictionary.ContainsKey(Second));
            Assert.False(Dictionary.ContainsKey(Guid.NewGuid()));
            Assert.True(Dictionary.ContainsValue("c"));
            Assert.False(Dictionary.ContainsValue("b"));
            Assert.Equal(2, Dictionary.Count);

            Dictionary.Clear();
            Assert.Equal(0, Dictionary.Count);
        }

        [Fact]
        public void UnknownKeyAndDuplicateAddThrow()
        {
            GuidDictionary<string> Dictionary = new GuidDictionary<string>();
            Guid Key = Guid.NewGuid();
            Dictionary.Add(Key, "a");

            Assert.Throws<KeyNotFoundException>(() => Dictionary[Guid.NewGuid()]);
            Assert.Throws<ArgumentException>(() => Dictionary.Add(Key, "b"));
        }

        /// <summary>
        /// A plain object is found by its own reference, and a string is found by equal content
        /// because new string makes a separate instance. The 7 is boxed again at the call, so it is
        /// not found and the key comes back as Guid.Empty.
        /// </summary>
        [Fact]
        public void TryGetKeyMatchesByReferenceAndStringsByValue()
        {
            GuidDictionary<object> Dictionary = new GuidDictionary<object>();
            Guid ObjectKey = Guid.NewGuid();
            Guid StringKey = Guid.NewGuid();
            Guid IntKey = Guid.NewGuid();
            object Item = new object();
            Guid Key;

            Dictionary.Add(ObjectKey, Item);
            Dictionary.Add(StringKey, new string('x', 3));
            Dictionary.Add(IntKey, 7);

            Assert.True(Dictionary.TryGetKey(Item, out Key));
            Assert.Equal(ObjectKey, Key);
            Assert.True(Dictionary.TryGetKey(new string('x', 3), out Key));
            Assert.Equal(StringKey, Key);
            Assert.False(Dictionary.TryGetKey(7, out Key));
            Assert.Equal(Guid.Empty, Key);
        }

        [Fact]
        public void RemovesByKeyAndByReference()
        {
            GuidDictionary<string> Dictionary = new GuidDictionary<string>();
            Guid Key = Guid.NewGuid();
            string Element = new string('y', 2);
            Dictionary.Add(Key, "a");
            Dictionary.Add(Guid.NewGuid(), Element);

            Assert.True(Dictionary.Remove(Key));
            Assert.False(Dictionary.Remove(Key));
            // A string with equal content but a different instance is not removed, while the same
            // instance is removed below, so Remove by element is expected to match by reference.
            Assert.False(Dictionary.Remove(new string('y', 2)));
            Assert.Equal(1, Dictionary.Count);
            Assert.True(Dictionary.Remove(Element));
            Assert.Equal(0, Dictionary.Count);
        }

        [Fact]
        public void ListsAreSnapshotsAndEnumerationYieldsPairs()
        {
            GuidDictionary<string> Dictionary = new GuidDictionary<string>();
            Guid Key = Guid.NewGuid();
            Dictionary.Add(Key, "a");

            // KeyList and ValueList are expected to be copies taken at the call, so the later Add
            // of "b" must not appear in them.
            List<Guid> Keys = Dictionary.KeyList;
            List<string> Values = Dictionary.ValueList;
            Dictionary.Add(Guid.NewGuid(), "b");

            Assert.Equal(new[] { Key }, Keys);
            Assert.Equal(new[] { "a" }, Values);
            // The non-generic IEnumerable must yield KeyValuePair<Guid, string> items that agree
            // with the indexer, so two entries give a count of 2.
            Assert.Equal(2, ((IEnumerable)Dictionary).Cast<KeyValuePair<Guid, string>>()
                .Count(Pair => Dictionary[Pair.Key] == Pair.Value));
        }

        [Fact]
        public void AddsFromSeveralThreadsAllLand()
        {
            GuidDictionary<int> Dictionary = new GuidDictionary<int>();

            Concurrently.OnFourThreads(() =>
            {
                for (int Index = 0; Index < 50000; Index++)
                {
                    Dictionary.Add(Guid.NewGuid(), Index);
                }
            });

            // Four threads each add 50000 fresh keys, so 4 times 50000 = 200000 entries are
            // expected if no concurrent Add is lost.
            Assert.Equal(200000, Dictionary.Count);
        }
    }
}
