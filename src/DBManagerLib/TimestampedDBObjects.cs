/*
 * DBObject wraps a stored payload with its timestamp, an optional database row id and a list of
 * DBNote entries guarded by NoteLock. Adding a note to an object that already has a RowID calls
 * the manager's Insert on the whole object. Notes on an object without a RowID stay in memory.
 * DBNote exposes a Note's text and ids as Queryable-marked properties, and DBObjectComparer orders
 * objects by timestamp.
 */
namespace DBManagerLib
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class Note
    {
        private string note;
        private DateTime timestamp;

        public Note(string note, DateTime timestamp)
        {
            this.note = note;
            this.timestamp = timestamp;
        }

        public String Value
        {
            get { return this.note; }
            set { this.note = value; }
        }

        public DateTime Timestamp
        {
            get { return this.timestamp; }
            set { this.timestamp = value; }
        }
    }


    public class DBNote
    {
        private Note note;

        public DBNote(DateTime timestamp, string note)
        {
            this.note = new Note(note, timestamp);
            RowID = null;
            UniqueID = null;
        }

        [Queryable]
        public long? UniqueID { get; set; }

        [Queryable]
        public long? RowID { get; set; }

        public DateTime Timestamp { get { return note.Timestamp; } set { note.Timestamp = value; } }

        [Queryable]
        public string Note { get { return note.Value; } set { note.Value = value; } }
    }


    public class DBObjectComparer : IComparer<DBObject>
    {
        public int Compare(DBObject x, DBObject y)
        {
            // Earlier timestamps sort first, and equal timestamps compare as 0.
            return x.Timestamp.CompareTo(y.Timestamp);
        }
    }



    public class DBObject : System.Collections.IEnumerable
    {
        private object obj;
        private List<DBNote> notes;
        private DateTime timestamp;

        private Int64? uniqueRowID;

        /// <summary>
        /// Uses local time from DateTime.Now, a bare object as payload, no row id and no manager.
        /// </summary>
        public DBObject() : this(DateTime.Now, new object(), null, null) {}

        private readonly object NoteLock = new object();

        /// <summary>
        /// Sets only the row id; notes, payload, timestamp and manager keep their default values.
        /// </summary>
        public DBObject(long uniqueID)
        {
            this.uniqueRowID = uniqueID;
        }

        DBManager manager;
        public DBObject(DateTime time, object obj, Int64? uniqueID, DBManager manager)
        {
            this.obj = obj;
            this.timestamp = time;
            this.notes = new List<DBNote>();
            this.manager = manager;
            this.uniqueRowID = uniqueID;
        }

        /// <summary>
        /// The cast keeps only the low 32 bits, so RowID 4294967297 hashes to 1. Objects with equal
        /// RowIDs always hash alike, as Equals requires.
        /// </summary>
        public override int GetHashCode()
        {
            if (RowID.HasValue)
            {
                int hashCode = (int) RowID.Value;
                return hashCode;
            }
            return base.GetHashCode();
        }

        /// <summary>
        /// Objects are equal by RowID when both have one; otherwise this falls back to reference
        /// equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is DBObject)
            {
                if (RowID.HasValue)
                {
                    DBObject o = (DBObject)obj;
                    if (o.RowID.HasValue)
                        return this.RowID.Value == o.RowID.Value;
                    return base.Equals(obj);
                }
                return base.Equals(obj);
            }
            return base.Equals(obj);
        }

        public Int64? RowID
        {
            get { return uniqueRowID; }
            set { this.uniqueRowID = value; }
        }

        public DateTime Timestamp
        {
            get { return this.timestamp; }
        }

        public object Data { get { return this.obj; } }


        /// <summary>
        /// The lock is held across each yield until enumeration ends or the enumerator is disposed,
        /// so AddNote calls from other threads wait. Adding a note inside the loop on the same
        /// thread re-enters the lock, and the list change makes the next step throw
        /// InvalidOperationException.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            lock (NoteLock)
            {
                foreach (DBNote note in notes)
                {
                    yield return note;
                }
            }
        }


        /// <summary>
        /// Returns a copy taken under the lock, so later AddNote calls do not change it.
        /// </summary>
        public IEnumerable<DBNote> GetNotes()
        {
            List<DBNote> copy = new List<DBNote>();

            lock (NoteLock)
            {
                foreach (DBNote n in notes)
                {
                    copy.Add(n);
                }

            }

            return copy;
        }


        /// <summary>
        /// An index outside 0..Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        public DBNote GetNote(int index)
        {
            lock (NoteLock)
            {
                return notes[index];
            }
        }


        public void AddNote(DBNote note)
        {
            AddNote(note, true);
        }

        public void AddNote(DBNote note, bool autoInsertIfChanged)
        {
            if (RowID == null)
            {
                lock (NoteLock)
                {
                    notes.Add(note);
                }             
            }
            else
            {
                lock (NoteLock)
                {
                    notes.Add(note);                
                }
                // Insert runs after the lock is released, and only when the object already has a
                // row id and autoInsertIfChanged is true.
                if (autoInsertIfChanged)
                    manager.Insert(this);
            }
        }

        public int Count
        {
            get 
            {
                lock (NoteLock)
                {
                    return notes.Count;
                }
            }
        }
    }
}
