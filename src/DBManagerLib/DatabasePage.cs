/*
 * Marks where one page of query results begins: the day file it lives in, its index, and the start
 * timestamp and append its records are read from.
 */
using System;

namespace DBManagerLib {
    public class DatabasePage : IComparable {
        public DatabasePage(DateTime timestamp, int pageIndex, DateTime dateStart, string append, int totalRecords) {
            DateStartAppend = append;
            FileTime = timestamp;
            PageIndex = pageIndex;
            DateStart = dateStart;
            TotalRecords = totalRecords;
        }
        public DateTime FileTime { get; set; }
        public int PageIndex { get; set; }
        public DateTime DateStart { get; set; }
        public string DateStartAppend { get; set; }
        public int TotalRecords { get; set; }
        public int CompareTo(object obj) {
            if (obj is DatabasePage) {
                // Orders by PageIndex alone and clamps the result to -1, 0 or 1: index 3 against 5
                // gives -2, returned as -1. Any other object, null included, returns 1.
                int cmp = PageIndex - ((DatabasePage)obj).PageIndex;
                if (cmp < 0) {
                    return -1;
                } else if (cmp > 0) {
                    return 1;
                } else {
                    return 0;
                }
            } else {
                return 1;
            }
        }
    }
}
