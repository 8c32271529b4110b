using System;
using System.Collections.Generic;

namespace DBManagerLib {
    /// <summary>
    /// One fetched page of records with the day of the file they came from. DateTime.MinValue marks
    /// an empty or failed fetch.
    /// </summary>
    public class DatabasePageInfo {
        private DateTime dayOfRecords;
        private List<DBObject> records;
        public DatabasePageInfo(DateTime dayOfRecords, List<DBObject> records) {
            this.dayOfRecords = dayOfRecords;
            this.records = records;
        }
        /*
         * The records of the database record
         */
        public List<DBObject> Records {
            get { return records; }
        }
        /*
         * The corresponding day that those records were made
         */
        public DateTime DayOfRecords {
            get { return dayOfRecords; }
        }
    }
}
