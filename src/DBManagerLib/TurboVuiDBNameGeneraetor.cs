using System;

namespace DBManagerLib {
    /// <summary>
    /// Builds the file name for one day's database from a version number and extension.
    /// </summary>
    public class TurboVuiDBNameGeneraetor : IDBFileNameGenerator {
        private const string baseName = "TurboVui"; /*the base name of the database name*/
        private readonly int version; /*the version number of that database*/
        private readonly string extension; /*the extension type that specific database is*/
        public TurboVuiDBNameGeneraetor(int version, string extension) {
            this.version = version;
            this.extension = extension;
        }
        private string DBName {
            get {
                return "TurboVuiv" + version.ToString();
            }
        }
        public string GetDBNameFor(DateTime time) {
            string year = string.Format("{0:yyyy}", time);
            string day = string.Format("{0:dd}", time);
            // The name has the pattern "TurboVuiv{version}_d{dd}m{MM}y{yyyy}.{extension}". With
            // version 2 and extension "db", this gives "TurboVuiv2_dDDmMMyYYYY.db", with two-digit
            // day and month and a four-digit year.
            string dbName = DBName + "_d" + day + "m" + string.Format("{0:MM}", time) + "y" + year;
            dbName += "." + extension;
            return dbName;
        }
    }
}
