/*
 * Holds a record count plus the highest and lowest timestamps of a counted block. Each timestamp
 * string is split at its last '.' into a UTC DateTime part and the trailing append text.
 */
using System;

namespace DBManagerLib {
    public class DatabaseOffsetInfo {
        public int RecordsFound { get; private set; }
        public string MaxTimestamp { get; private set; }
        public string MinTimestamp { get; private set; }
        /// <summary>
        /// Parses only the text before the last '.'. A string with no '.' gives Substring a length
        /// of -1, which throws. Text that fails to parse gives null, so both UTC properties can be
        /// null.
        /// </summary>
        private DateTime? ParseTimesetamp(string timestamp) {
            DateTime parsed;
            string isoDate = timestamp.Substring(0, timestamp.LastIndexOf('.'));
            bool success = DateTime.TryParse(isoDate, out parsed);
            if (success) {
                parsed = DateTime.SpecifyKind(parsed, DateTimeKind.Utc);
                return parsed;
            } else {
                return null;
            }
        }
        public DateTime? MaxTimestampUTC {
            get { return ParseTimesetamp(MaxTimestamp); }
        }
        public DateTime? MinTimestampUTC {
            get { return ParseTimesetamp(MinTimestamp); }
        }
        public string MaxTimestampAppend {
            get {
                // The append is everything after the last '.'; for "a.b.c" that is "c". With no
                // '.', the start index is 0 and the whole string comes back.
                int locAppend = MaxTimestamp.LastIndexOf('.') + 1;
                string append = MaxTimestamp.Substring(locAppend, MaxTimestamp.Length - locAppend);
                return append;
            }
        }
        public string MinTimestampAppend {
            get {
                int locAppend = MinTimestamp.LastIndexOf('.') + 1;
                string append = MinTimestamp.Substring(locAppend, MinTimestamp.Length - locAppend);
                return append;
            }
        }
        public DatabaseOffsetInfo(int recordsFound, string maxTimestamp, string minTimestamp) {
            RecordsFound = recordsFound;
            MaxTimestamp = maxTimestamp;
            MinTimestamp = minTimestamp;
        }
    }
}
