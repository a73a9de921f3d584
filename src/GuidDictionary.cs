/*
 * Wraps a Dictionary keyed by Guid and has each public member lock that dictionary, so their
 * dictionary operations run one at a time across threads. Lookups by key go straight to the
 * dictionary. Remove by element and TryGetKey scan the entries in enumeration order and stop at
 * the first match. KeyList and ValueList copy into new lists under the lock. GuidObjectCollection
 * derives from it and keys each element by its GUID.
 */
#region "Using"
using System;
using System.Collections;
using System.Collections.Generic;
#endregion

namespace BelvaNor.SoldeNix
{
    [Serializable]
    public class GuidDictionary<TElementType> : IEnumerable
    {
        #region "Member"
        /// <summary>
        /// Holds the entries and is also the object every member locks on, so derived code touching
        /// it shares that locking only by locking it too.
        /// </summary>
        protected Dictionary<Guid, TElementType> collection;
        protected object thisLock = new object();
        #endregion

        #region "Constructor"
        public GuidDictionary()
        {
            this.collection = new Dictionary<Guid, TElementType>();
        }
        #endregion

        #region "Methods"
        public void Add(Guid Key, TElementType Element)
        {
            lock (collection)
            {
                // Throws ArgumentException if Key is already present; the indexer setter
                // overwrites instead.
                collection.Add(Key, Element);
            }
        }

        public bool Remove(Guid GUID)
        {
            bool IObjectInList;

            lock (collection)
            {
                IObjectInList = collection.Remove(GUID);
            }

            return IObjectInList;
        }

        public bool Remove(TElementType Element)
        {
            lock (collection)
            {
                foreach (KeyValuePair<Guid, TElementType> Item in collection)
                {
                    // Matches by reference, not Equals, so an equal but separate instance is not
                    // found.
                    if (Object.ReferenceEquals(Item.Value, Element))
                    {
                        collection.Remove(Item.Key);
                        // Returning right after Remove stops the foreach before it advances over
                        // the changed dictionary, which would throw InvalidOperationException.
                        return true;
                    }
                }
                return false;
            }
        }

        public void Clear()
        {
            lock (collection)
            {
                collection.Clear();
            }
        }

        public bool ContainsKey(Guid GUID)
        {
            bool IObjectInList;

            lock (collection)
            {
                IObjectInList = collection.ContainsKey(GUID);
            }

            return IObjectInList;
        }

        public bool ContainsValue(TElementType Value)
        {
            bool IObjectInList;

            lock (collection)
            {
                // Uses the default equality comparer, so unlike the value scans here an equal but
                // distinct instance counts as present.
                IObjectInList = collection.ContainsValue(Value);
            }

            return IObjectInList;
        }

        public int Count
        {
            get
            {
                int iCount;

                lock (collection)
                {
                    iCount = collection.Count;
                }

                return iCount;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            IEnumerator EnumList;

            lock (collection)
            {
                // Only obtaining the enumerator is locked; the enumeration itself runs after the
                // lock is released.
                EnumList = collection.GetEnumerator();
            }

            return EnumList;
        }

        public TElementType this[Guid GUID]
        {
            get
            {
                TElementType Element;

                lock (collection)
                {
                    // Throws KeyNotFoundException for a missing key; TryGetValue returns false
                    // instead.
                    Element = collection[GUID];
                }

                return Element;
            }
            set
            {
                lock (collection)
                {
                    // Adds the key if absent or overwrites its value, with no duplicate exception
                    // as in Add.
                    collection[GUID] = value;
                }
            }
        }

        public bool TryGetValue(Guid Key, out TElementType Value)
        {
            bool IObjectInList;
            lock (collection)
            {
                IObjectInList = collection.TryGetValue(Key, out Value);
            }

            return IObjectInList;
        }

        public bool TryGetKey(TElementType Value, out Guid Key)
        {
            lock (collection)
            {
                foreach (KeyValuePair<Guid, TElementType> Item in collection)
                {
                    // A reference match wins; for a string argument, equal text in a different
                    // instance also matches.
                    if (Object.ReferenceEquals(Item.Value, Value))
                    {
                        Key = Item.Key;
                        return true;
                    }
                    else if (Value is string)
                    {
                        if (Object.Equals(Item.Value, Value))
                        {
                            Key = Item.Key;
                            return true;
                        }
                    }
                }

                // Guid.Empty on failure; rely on the return value, since an entry may itself be
                // keyed by Guid.Empty.
                Key = Guid.Empty;
                return false;
            }
        }

        public List<Guid> KeyList
        {
            get
            {
                lock (collection)
                {
                    // Copies keys into a new list while locked, so the caller can change it and
                    // later dictionary changes don't appear in it.
                    Dictionary<Guid, TElementType>.KeyCollection CollKey = collection.Keys;
                    List<Guid> KeyList = new List<Guid>();
                    foreach (Guid Key in CollKey)
                    {
                        KeyList.Add(Key);
                    }
                    return KeyList;
                }
            }
        }

        public List<TElementType> ValueList
        {
            get
            {
                lock (collection)
                {
                    Dictionary<Guid, TElementType>.ValueCollection CollValue = collection.Values;
                    List<TElementType> ValueList = new List<TElementType>();
                    foreach (TElementType Element in CollValue)
                    {
                        ValueList.Add(Element);
                    }
                    return ValueList;
                }
            }
        }
        #endregion
    }
}
