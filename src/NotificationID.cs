/*
 * Issues increasing integer IDs under a lock and can advance the counter to an ID seen elsewhere.
 */
using System;

namespace BelvaNor.SoldeNix
{
    [Serializable]
    public class NotificationID
    {
        private object thisLock = new object();
        private int currentID;

        public int GetID()
        {
            lock (thisLock)
            {
                currentID++;
                return currentID;
            }
        }

        public bool TestAndSet(int ID)
        {
            lock (thisLock)
            {
                // With currentID 5, TestAndSet(7) returns true and the next GetID gives 8; an ID
                // of 5 or less changes nothing.
                if (ID > currentID)
                {
                    currentID = ID;
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
