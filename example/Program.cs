/*
 * Demonstrates the library from the command line. Each NAME argument becomes an item with a fresh
 * GUID, is added to a GuidObjectCollection and is printed with a number from a NotificationID
 * counter. The first item is then removed and the remaining count shown. Last, the FILE argument
 * is checked with SysUtil.FileInUse, and if the file exists it is checked again while this process
 * holds it open with no sharing.
 */
#region "Using"
using System;
using System.IO;
#endregion

namespace BelvaNor.SoldeNix.Example
{
    public static class Program
    {
        private class NamedItem : IGuidIdentifiedObject
        {
            public NamedItem(string Name)
            {
                this.GUID = Guid.NewGuid();
                this.Name = Name;
            }

            public Guid GUID { get; private set; }
            public string Name { get; private set; }
        }

        public static int Main(string[] Args)
        {
            // Requiring the file path plus at least one name also guarantees that First is set
            // before it is removed below.
            if (Args.Length < 2)
            {
                Console.WriteLine("usage: Example.exe FILE NAME...");
                return 1;
            }

            GuidObjectCollection<NamedItem> Items = new GuidObjectCollection<NamedItem>();
            NotificationID Counter = new NotificationID();
            NamedItem First = null;

            for (int Index = 1; Index < Args.Length; Index++)
            {
                NamedItem Item = new NamedItem(Args[Index]);
                Items.Add(Item);
                First = First ?? Item;
                Console.WriteLine("{0} {1} {2}", Counter.GetID(), Item.GUID, Item.Name);
            }

            Items.Remove(First);
            Console.WriteLine("removed {0}, {1} left", First.Name, Items.Count);

            string FilePath = Args[0];
            Console.WriteLine("in use: {0}", SysUtil.FileInUse(FilePath));
            if (File.Exists(FilePath))
            {
                using (FileStream Held = File.Open(FilePath, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    Console.WriteLine("in use while held: {0}", SysUtil.FileInUse(FilePath));
                }
            }

            return 0;
        }
    }
}
