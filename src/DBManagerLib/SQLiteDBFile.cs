/*
 * Stores .NET objects in a single SQLite file, flattened into one column per field, and reads them
 * back by reflection. Insert adds any missing columns to Objects, writes the row through
 * InsertData, and adds one FTS3 row holding the object's searchable text. It then writes the
 * wrapper's pending notes to the Notes table and appends their text to that FTS row. QueryDatabase
 * runs the SQL built by SQLiteDatabaseQuery, merges the joined note rows of each object id into
 * one object, and rebuilds that object's fields from column names of the form Type.field. Most
 * database calls go through ReadyDB first, which opens the connection and creates the schema when
 * the connection is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;
using System.Data.SQLite;

namespace DBManagerLib
{
    /// <summary>
    /// This class represents a database file accessor. They are opened, 
    /// read, written to, and then closed right away.
    /// </summary>
    public class SQLiteDBFile : DBFileAccessor, IDisposable
    {
        /// <summary>
        /// Name of the FTS3 virtual table and of its single text column. Each FTS row holds the
        /// searchable text of one Objects row and is looked up by a rowid equal to that row's
        /// AutoIncID.
        /// </summary>
        public const string FTS_TABLE_NAME = "FTSObjects";
        public const string FTS_QUERY_DATA = "QueryData";
        /// <summary>
        /// Column names used both in SQL and, with '.' replaced by '_', as parameter names in
        /// InsertData.
        /// </summary>
        public const string CLASS_NAME = "ClassName";
        public const string TIME_OF_DAY = "TimeOfDay";
        public const string TIME_STAMP = "TimeStamp";

        public const string OBJECTS_TABLE_NAME = "Objects";
        public const string OBJECTS_PRIMARYKEY = "AutoIncID";
        public const string OBJECTS_NUM_NOTES = "NumberNotes";

        /// <summary>
        /// Notes uses the same primary key column name as Objects, so both tables are read by
        /// getValue under the name AutoIncID.
        /// </summary>
        public const string DBNOTE_PRIMARYKEY = "AutoIncID";
        public const string DBNOTE_TABLE_NAME = "Notes";
        public const string DBNOTE_NOTE_NAME = "Note";
        public const string DBNOTE_ROWID = "RowID";
        /// <summary>
        /// Two spaces follow each value joined into the FTS text in InsertData, InsertNote and
        /// RepopulateFtsIndex, so adjacent values stay separate words.
        /// </summary>
        public const string FTS_DELINEATOR = "  ";

        /// <summary>
        /// This query is an alternative to calling the notes table. If it is uesd,
        /// the query will return no rows from the notes table. You can combine
        /// it with the 'Objects' table using a JOIN statement.
        /// </summary>
        public const string NotesTableReplacement = "(SELECT CAST('-1' AS INTEGER) AS AutoIncID, CAST('-1' AS INTEGER) AS RowID, datetime('now') AS [TimeStamp], 'NONE' AS Note)";

        /// <summary>
        /// This character is used to decern fields on an object graph.
        /// </summary>
        private string objectGraphSeparator;
        /// <summary>
        /// The filepath to this file's resource.
        /// </summary>
        private string filepath;
        /// <summary>
        /// Only the date part is used: QueryDatabase moves each row's stored time of day onto this
        /// date.
        /// </summary>
        private DateTime dayOfFile;
        /// <summary>
        /// Built in the constructor but opened only by ReadyDB. Dispose sets it to null, after
        /// which any call that uses it throws.
        /// </summary>
        private SQLiteConnection connection;
        /// <summary>
        /// Maps a field type to the converter that turns its stored text back into a value.
        /// RecursiveUnmarshallObject consults it before its built-in primitive handling.
        /// </summary>
        private Dictionary<Type, DBObjectConverter> conversionMap;
        Dictionary<string, ReflectNameInfo> columnHash;

        /// <summary>
        /// This member is appended to DateTime fields to help keep the sort order 
        /// identicle to the insertion order.
        /// </summary>
        long uniqueDateTimeAppend;

        /// <summary>
        /// Builds a new database accessor.
        /// </summary>
        /// <param name="filepath">The filepath to the file this class will manage.</param>
        /// <param name="dayOfFile">This is the day stored in DBManager.</param>
        public SQLiteDBFile(string filepath, DateTime dayOfFile)
            : base()
        {
            // A null or empty path is rejected here. Every later file check and the connection
            // string depend on it.
            if (string.IsNullOrEmpty(filepath))
            {
                throw new ArgumentException("Filepath cannot be null or empty.");
            }

            this.filepath = filepath;
            this.dayOfFile = dayOfFile;
            // Only builds the connection; no file is touched until ReadyDB opens it.
            connection = new SQLiteConnection("Data Source=" + filepath + "; version=3;");
            objectGraphSeparator = ".";
            columnHash = new Dictionary<string, ReflectNameInfo>();

            //Build the converters which turn untyped datafield strings into types the database system can store.
            conversionMap = new Dictionary<Type, DBObjectConverter>();
            // DateTime is registered by default, so DateTime fields, which InsertData stores as
            // text, are read back through this converter's Unserialize.
            conversionMap.Add(typeof(DateTime), new DateTimeDBConverter());

            //Seed the uniqueDateTimeAppend member, which appends monotonic unique ids to 
            //fields to help sorting.
            int max = (int)Math.Pow(10, 7) + 1;
            // Random.Next excludes its upper bound, so the seed lies between 0 and 10,000,000
            // inclusive, which fits in the eight digits GetDateTimeAppend emits.
            uniqueDateTimeAppend = new Random().Next(0, max);
        }

        #region DBFileAccessor methods

        /// <summary>
        /// Simple and unique identifier for the file's resource. The filepath, per
        /// this specific type of DBFileAccessor.
        /// </summary>
        /// <returns>The filepath of this resource</returns>
        public string GetFileID()
        {
            return FilePath;
        }

        /// <summary>
        /// The filepath to this file's resource.
        /// </summary>
        public string FilePath
        {
            get
            {
                return filepath;
            }
        }

        /// <summary>
        /// Fully closes this database file's resources, and invalidates this object.
        /// </summary>
        public void Dispose()
        {
            if (connection != null)
            {
                try
                {
                    // Close errors are only logged, so that Dispose and the field clearing below
                    // still run.
                    connection.Close();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("While disposing " + this.GetType().Name + " : " + ex.ToString());
                }
                connection.Dispose();
                // With the connection set to null, a second Dispose skips this block; any later
                // call that touches the connection throws.
                connection = null;
            }
            filepath = null;
            conversionMap = null;
            columnHash = null;
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue 
            // and prevent finalization code for this object
            // from executing a second time.
            System.GC.SuppressFinalize(this);
        }

        // This finalizer will run only if the Dispose method
        // does not get called.
        ~SQLiteDBFile()
        {
        }
        #endregion

        #region Public member funcitons

        /// <summary>
        /// True only when the file exists and a SELECT on Objects runs. ReadyDB runs before the
        /// existence check, so this property may open the connection and build the schema. Only
        /// SQLiteException counts as invalid; other exceptions propagate.
        /// </summary>
        public bool ConnectionIsValid
        {
            get
            {
                try
                {
                    ReadyDB();
                    if (!File.Exists(filepath))
                    {
                        return false;
                    }
                    SQLiteCommand c = connection.CreateCommand();
                    c.CommandText = "select * from Objects LIMIT 1;";
                    // ExecuteScalar succeeds on an empty table too, so this tests whether Objects
                    // can be queried, not whether it has rows.
                    object res = c.ExecuteScalar();
                    return true;

                }
                catch (SQLiteException)
                {
                    return false;
                }
            }
        }

        public void AddObjectConverter(Type type, DBObjectConverter convert)
        {
            // Dictionary.Add throws for a type already present, including DateTime, which the
            // constructor registers.
            conversionMap.Add(type, convert);
        }

        public bool ColumnExists(string columnName)
        {
            // Looks only in the in-memory columnHash, not in the file's schema.
            return columnHash.ContainsKey(columnName);
        }

        public bool FileExists
        {
            get
            {
                return File.Exists(filepath);
            }
        }

        /// <summary>
        /// Creates a database in our SQLite file.
        /// </summary>
        /// <returns>True if the database was successfully created, false otherwise.</returns>
        private bool CreateDatabase()
        {
            // An empty directory means a bare file name relative to the working directory, which
            // is accepted without a directory check.
            string directory = Path.GetDirectoryName(filepath);
            if (Directory.Exists(directory) || directory == "")
            {
                try
                {
                    // SQLite creates the file on open when it is missing. Any failure here or in
                    // CreateTables is reported only as false.
                    connection.Open();
                    CreateTables();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Ensures the schema has been created.
        /// </summary>
        private void CreateTables()
        {

            // The FTS table is the only marker checked. When it exists none of the statements
            // below run, even if Objects or Notes is missing.
            SQLiteCommand exists = connection.CreateCommand();
            exists.CommandText = "SELECT name FROM sqlite_master WHERE name='" + FTS_TABLE_NAME + "';";

            bool ftsTableExists = false;
            using (SQLiteDataReader reader = exists.ExecuteReader())
            {
                ftsTableExists = reader.HasRows;
                reader.Close();
            }

            //Create the tables if necessary.
            if (!ftsTableExists)
            {
                // FTS3 gives each row an implicit rowid. Objects.AutoIncID is declared to
                // reference it, so the two tables share one key per object.
                string ftsQueryString = string.Format("CREATE VIRTUAL TABLE {0} USING fts3({1});",
                    FTS_TABLE_NAME, FTS_QUERY_DATA);

                SQLiteCommand ftsCommand = connection.CreateCommand();
                ftsCommand.CommandText = ftsQueryString;
                ftsCommand.ExecuteNonQuery();


                // Only these fixed columns exist at creation; InsertColumns adds one column per
                // reflected field as new object types are stored. TimeStamp is text, so the sort
                // digits appended by InsertData are kept.
                string objectTableString = "CREATE TABLE IF NOT EXISTS Objects" +
                    "(AutoIncID INTEGER PRIMARY KEY REFERENCES FTSObjects([rowid])," +
                    " TimeStamp STRING," +
                    " TimeOfDay DATETIME," +
                    " NumberNotes INT2," +
                    " ClassName STRING);";
                SQLiteCommand cmd = connection.CreateCommand();
                cmd.CommandText = objectTableString;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.ExecuteNonQuery();

                // Indexes on TimeStamp, TimeOfDay and ClassName support the time-range and type
                // filters of the queries run against this table.
                string createIndexString = "CREATE INDEX IF NOT EXISTS 'Objects.TimeStamp.idx' ON Objects([TimeStamp]);";
                SQLiteCommand createIndx = connection.CreateCommand();
                createIndx.CommandText = createIndexString;
                createIndx.ExecuteNonQuery();

                createIndexString = "CREATE INDEX IF NOT EXISTS 'Objects.TimeOfDay.idx' ON Objects([TimeOfDay]);";
                createIndx = connection.CreateCommand();
                createIndx.CommandText = createIndexString;
                createIndx.ExecuteNonQuery();

                createIndexString = "CREATE INDEX IF NOT EXISTS 'ClassName.idx' ON Objects([ClassName]);";
                createIndx = connection.CreateCommand();
                createIndx.CommandText = createIndexString;
                createIndx.ExecuteNonQuery();

                //create notes table
                string noteTableString = string.Format("CREATE TABLE IF NOT EXISTS {0}" +
                    "(AutoIncID INTEGER PRIMARY KEY, RowID INTEGER references {1}(AutoIncID), {2} DATE, {3} STRING);",
                    DBNOTE_TABLE_NAME, OBJECTS_TABLE_NAME, TIME_STAMP, DBNOTE_NOTE_NAME);
                cmd = connection.CreateCommand();
                cmd.CommandText = noteTableString;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.ExecuteNonQuery();

                createIndexString = "CREATE INDEX IF NOT EXISTS 'RowID.idx' ON Notes([RowID]);";
                createIndx = connection.CreateCommand();
                createIndx.CommandText = createIndexString;
                createIndx.ExecuteNonQuery();

                createIndexString = "CREATE INDEX IF NOT EXISTS 'Notes.TimeStamp.idx' ON Notes([TimeStamp]);";
                createIndx = connection.CreateCommand();
                createIndx.CommandText = createIndexString;
                createIndx.ExecuteNonQuery();

                createIndexString = "CREATE INDEX IF NOT EXISTS 'Note.idx' ON Notes([Note]);";
                createIndx = connection.CreateCommand();
                createIndx.CommandText = createIndexString;
                createIndx.ExecuteNonQuery();
            }

        }

        /// <summary>
        /// Cache for CheckNotesTableExists: the second flag records that a check has run and the
        /// first holds its result.
        /// </summary>
        private bool _notesTableExists = false;
        private bool _checkedNotesTableExists = false;
        /// <summary>
        /// Checks to see whether the notes table exists in a currently stored
        /// database instnace. This is important if we are upgrading
        /// from an older version that didn't have a notes table. If the
        /// table doesn't exist, then we must create one using FixNotesTable().
        /// </summary>
        /// <returns></returns>
        public bool CheckNotesTableExists()
        {
            // The result is cached after the first check made while the file exists. When the file
            // is missing nothing is cached and false is returned, so a later call checks again.
            // InsertNote clears the flag after FixNotesTable to force a fresh check.
            if (!_checkedNotesTableExists)
            {
                if (FileExists)
                {
                    ReadyDB();
                    SQLiteCommand exists = connection.CreateCommand();
                    exists.CommandText = "SELECT name FROM sqlite_master WHERE name='Notes';";
                    _notesTableExists = false;
                    using (SQLiteDataReader reader = exists.ExecuteReader())
                    {
                        _notesTableExists = reader.HasRows;
                        reader.Close();
                    }
                    _checkedNotesTableExists = true;
                }
            }
            return _notesTableExists;
        }

        public long Count
        {
            get
            {
                // A missing file gives 0 without opening or creating anything.
                if (FileExists)
                {
                    ReadyDB();
                    string limitString = "select count(*) from Objects";
                    SQLiteCommand qCmd = connection.CreateCommand();
                    qCmd.CommandText = limitString;
                    using (SQLiteDataReader reader = qCmd.ExecuteReader())
                    {
                        // SQLite names an unaliased aggregate column by its expression text, so
                        // the ordinal is looked up as count(*).
                        int cntOrd = reader.GetOrdinal("count(*)");
                        reader.Read();
                        long cnt = reader.GetInt64(cntOrd);
                        reader.Close();
                        return cnt;
                    }
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Drops the table.
        /// </summary>
        private void dropTable()
        {
            // Removes all three tables of the schema.
            string objectTableString = "drop table Objects;";
            string notesTableString = "drop table Notes;";
            string ftsString = "drop table FTSObjects;";

            // Each drop has its own try, so a missing table does not stop the others; every error
            // is ignored.
            try
            {

                SQLiteCommand cmd = connection.CreateCommand();
                cmd.CommandText = objectTableString;

                cmd.ExecuteNonQuery();
            }
            catch
            {
            }
            try
            {
                //Notes table
                SQLiteCommand cmd = connection.CreateCommand();
                cmd.CommandText = notesTableString;

                cmd.ExecuteNonQuery();
            }
            catch
            {
            }
            try
            {
                SQLiteCommand cmd = connection.CreateCommand();
                cmd.CommandText = ftsString;

                cmd.ExecuteNonQuery();
            }
            catch
            {
            }


        }



        /// <summary>
        /// Builds a note from the current joined row, or returns null when the Note column is
        /// absent, NULL-free but empty. The note time is parsed from the TimeOfDay column's text.
        /// RowID and AutoIncID must arrive as boxed long values, or the casts throw.
        /// </summary>
        private DBNote ParseNote(SQLiteDataReader reader)
        {
            DBNote ret = null;
            object note = getValue(reader, DBNOTE_NOTE_NAME);
            if (note != null)
            {
                string noteValue = note.ToString();
                if (noteValue.Equals(""))
                {
                    return ret;
                }
                else
                {
                    object item = getValue(reader, TIME_OF_DAY);
                    DateTime timestamp = DateTime.Parse(item.ToString());

                    long noteRowId = (long)getValue(reader, DBNOTE_ROWID);
                    long autoIncId = (long)getValue(reader, OBJECTS_PRIMARYKEY);
                    ret = new DBNote(timestamp, noteValue);
                    ret.RowID = noteRowId;
                    ret.UniqueID = autoIncId;
                    return ret;
                }
            }

            return ret;

        }

        /// <summary>
        /// Query the database, return # items that would be returned, start, and end times
        /// </summary>
        /// <param name="query"></param>
        /// <param name="manager"></param>
        /// <returns></returns>
        public DatabaseOffsetInfo QueryDatabaseCount(SQLiteDatabaseQuery query, DBManager manager)
        {
            // Wraps the query's count SQL in an outer select and returns the row count together
            // with the largest and smallest TimeStamp of the matching rows.
            ReadyDB();

            if (!File.Exists(filepath))
            {
                // Missing file: zero items, with the current time as both bounds.
                return new DatabaseOffsetInfo(0, DateTime.Now.ToString(), DateTime.Now.ToString());
            }

            long retCount = -1;
            string startTime = "";
            string endTime = "";

            SQLiteCommand cmd = connection.CreateCommand();
            string innerQuery = query.CreateQueryCountString();
            // These strings are also the result column names read back below. Because TimeStamp is
            // fixed-width text, max and min give the latest and earliest insertion.
            string maxTimestamp = "max(TimeStamp)";
            string minTimestamp = "min(TimeStamp)";

            // Example: an inner query yielding three rows gives one outer row holding the largest
            // TimeStamp, the smallest TimeStamp and 3.
            cmd.CommandText = "select " + maxTimestamp + ", " + minTimestamp + ", count(*) from (" + innerQuery + ")";
            string ftsQueryParams = query.GetFTSQueryParams();
            // Binds the full-text match text that the query builder refers to as @ftsQueryParam.
            cmd.Parameters.AddWithValue("@ftsQueryParam", ftsQueryParams);
            SQLiteDataReader reader = null;

            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (Exception e)
            {
                // The failing SQL is printed before the exception is rethrown to the caller.
                Console.WriteLine("Exception querying database: " + e);
                Console.WriteLine(innerQuery);
                throw e;
            }
            if (reader != null)
            {
                if (reader.Read())
                {
                    // The maximum is read into startTime and the minimum into endTime.
                    object startTimeObj = getValue(reader, maxTimestamp);
                    object endTimeObj = getValue(reader, minTimestamp);
                    object item = getValue(reader, "count(*)");
                    retCount = (long)item;
                    // With no matching rows, max and min are NULL, so both bounds become empty
                    // strings.
                    if (retCount == 0)
                    {
                        startTime = "";
                        endTime = "";
                    }
                    else
                    {

                        startTime = startTimeObj?.ToString() ?? "";
                        endTime = endTimeObj?.ToString() ?? "";
                    }
                }
                reader.Close();
            }

            // The long count is narrowed to int for DatabaseOffsetInfo.
            DatabaseOffsetInfo ret = new DatabaseOffsetInfo((int)retCount, startTime, endTime);

            return ret;

        }

        /// <summary>
        /// Queries the database and returns the matching objects.
        /// </summary>
        /// <param name="dbQuery"></param>
        /// <param name="manager"></param>
        /// <param name="primaryKeyList"></param>
        public List<DBObject> QueryDatabase(SQLiteDatabaseQuery dbQuery, DBManager manager, List<long> primaryKeyList)
        {
            // Returns one DBObject per distinct AutoIncID in the result, with every note found in
            // its joined rows attached, in the order each id first appears. A missing file gives
            // an empty list.
            ReadyDB();

            if (!File.Exists(filepath))
            {
                return new List<DBObject>();
            }

            SQLiteCommand cmd = connection.CreateCommand();
            // CheckNotesTableExists tells the query builder whether it may join the Notes table,
            // which older files lack.
            string queryStr = dbQuery.CreateQueueryString(primaryKeyList, CheckNotesTableExists());
            cmd.CommandText = queryStr;

            cmd.Parameters.AddWithValue("@ftsQueryParam", dbQuery.GetFTSQueryParams());

            List<DBObject> ret = new List<DBObject>();
            // Keyed by objects built from an AutoIncID alone, so this relies on DBObject equality
            // matching any two instances with the same id. A query joined with Notes returns one
            // row per note, and this set collapses those rows into one object each.
            Dictionary<DBObject, DBObject> objects = new Dictionary<DBObject, DBObject>();

            SQLiteDataReader reader = null;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception querying database: " + e);
                Console.WriteLine(queryStr);
                throw e;
            }
            if (reader != null)
            {
                long maxRowId = long.MinValue;
                while (reader.Read())
                {
                    //Get the type name from the reader and extract the Type 
                    //instnace from it.
                    int typenameOrd = reader.GetOrdinal(CLASS_NAME);
                    string typeName = reader.GetString(typenameOrd);

                    //If this field has a class name and a value, then 
                    //this is an instance where we should grab the note out of the result set.
                    //Create a list of notes.

                    DBNote myNote = ParseNote(reader);

                    DBObject toAdd = null;
                    if (typeName != null)
                    {
                        // The id is read as text and parsed, so any boxed numeric type from the
                        // reader works.
                        object item = getValue(reader, OBJECTS_PRIMARYKEY);
                        long autoIncId = long.Parse(item.ToString());
                        maxRowId = Math.Max(maxRowId, autoIncId);
                        toAdd = new DBObject(autoIncId);

                        // First row for this id: the object is rebuilt and added. Later rows for
                        // the same id only contribute their note.
                        if (!objects.ContainsKey(toAdd))
                        {
                            objects.Add(toAdd, toAdd);

                            DateTime timeStart = DateTime.Now;

                            //Extract the object being stored
                            object val = UnmarshallObject(reader, typeName);
                            object item2 = getValue(reader, TIME_OF_DAY);
                            // The TimeOfDay column must come back as a DateTime, or this cast
                            // throws.
                            DateTime time = (DateTime)item2;

                            // Only the time of day is kept and placed on the file's day. A stored
                            // 14:30:05 becomes 14:30:05 on dayOfFile's date, whatever date the
                            // column carried.
                            TimeSpan time_span = time - time.Date;
                            time = dayOfFile.Date;
                            time = time.Add(time_span);

                            //Build a wrapped object out of the extracted object.
                            toAdd = new DBObject(time, val, autoIncId, manager);
                            ret.Add(toAdd);
                        }
                        else
                        {
                            //This ordering is important, if the baseobject exists we'll add
                            //the note to the base so it doesn't get overwritten
                            // when being added to the return list
                            int index = ret.IndexOf(toAdd);
                            toAdd = ret[index];
                        }

                        //Add the note
                        if (myNote != null && toAdd != null)
                        {
                            // The row's note, if it has one, is attached to the object found or
                            // built above.
                            toAdd.AddNote(myNote, false);
                        }
                    }
                }


                reader.Close();
            }
            return ret;
        }

        /// <summary>
        /// This method will extract an object of the indicated type.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="assembyQualifiedName">This should be an assembly qualified name of a .net-
        /// type(i.e. what you'd pass to System.Type.GetType). Do not pass an object type of a primitive
        /// c# built-in type, or this method will not be able to figure out what to do.</param>
        /// <returns></returns>
        private object UnmarshallObject(SQLiteDataReader reader, string assembyQualifiedName)
        {
            // Type.GetType resolves the assembly-qualified name that Insert stored in ClassName; a
            // null result throws. Activator.CreateInstance then needs the type to be a struct or
            // to have a public parameterless constructor.
            Type type = System.Type.GetType(assembyQualifiedName);
            if (type == null)
            {
                throw new NullReferenceException("Did not recognize '" +
                    assembyQualifiedName + "', may be missing reference.");
            }

            object val = Activator.CreateInstance(type);
            try
            {
                // At level 0 this path is not used, because column names there come from each
                // field's declaring type name.
                RecursiveUnmarshallObject(0, reader, type.FullName, val);
            }
            catch (Exception e)
            {
                throw e;
            }
            return val;
        }

        /// <summary>
        /// Uses reflection to recursively assign values to an object's fields via a supplied reader.
        /// </summary>
        /// <param name="level">Represents the current recursive depth.</param>
        /// <param name="reader">A SQLite reader that will be used to extract the data.</param>
        /// <param name="path">This maintains the .net field variable path we are in
        /// during the extraction. We need this for reflection.</param>
        /// <param name="obj">The object to write to, using its extracted values.</param>
        private void RecursiveUnmarshallObject(int level, SQLiteDataReader reader, string path, object obj)
        {
            // All instance fields, public and private, are read. Private fields declared only in
            // base classes are not returned by GetFields, so they keep their constructor values.
            FieldInfo[] fields = obj.GetType().GetFields(
                BindingFlags.Instance |
                BindingFlags.Public |
                BindingFlags.NonPublic);

            int fieldCount = reader.FieldCount;

            for (int i = 0; i < fields.Length; i++)
            {
                //This is a valid-type field, not a struct or another class.
                if (fields[i].FieldType.IsPrimitive || fields[i].FieldType == typeof(string))
                {
                    string typeValue = "";
                    if (level == 0)
                    {
                        typeValue = fields[i].DeclaringType.Name + objectGraphSeparator + fields[i].Name;
                    }
                    else
                    {
                        typeValue = path + objectGraphSeparator + fields[i].Name;
                    }

                    //Extract the value from the SQLite query object.
                    object field = getValue(reader, typeValue);
                    // A char stored as NULL or as empty text becomes "\0", so the char branch
                    // below always has a first character to take.
                    if (fields[i].FieldType == typeof(char))
                    {
                        if (field is DBNull || string.IsNullOrEmpty(field?.ToString()))
                        {
                            //In C#, the NULL character can be described with the 
                            //escape sequence "\0".
                            //At the time when the field was saved, it was tagged as
                            //NULL due to the way SQLite handles BLOBs. Setting our field to
                            //null here means we'll be able to tell if the field was
                            //actually a char or something else later.
                            field = "\0";
                        }
                    }
                    //Assuming this always comes back as a string, we need to parse it as a
                    //string.
                    if (field != null)
                    {
                        //If we are here, we know we need to convert this value from 
                        //a string (the field type from the database query) into
                        //something else, because we are looking for it as something other than
                        //the string base type.
                        if (conversionMap.ContainsKey(fields[i].FieldType))
                        {
                            // A registered converter takes precedence over the built-in cases
                            // below. DBNull leaves the field at its default.
                            Type read = field.GetType();
                            if (read != typeof(DBNull))
                            {
                                object converted = conversionMap[fields[i].FieldType].Unserialize(field.ToString());
                                fields[i].SetValue(obj, converted);
                            }
                        }
                        else if (fields[i].FieldType == typeof(bool))
                        {
                            Type read = field.GetType();
                            if (read != typeof(DBNull))
                            {
                                // Booleans written as 1 or 0 by InsertData are compared as text
                                // here, so any value other than the string "0" reads as true. A
                                // value that is not a string makes the cast throw.
                                fields[i].SetValue(obj, ((string)field) != "0");
                            }
                        }
                        else if (fields[i].FieldType == typeof(float))
                        {
                            Type read = field.GetType();
                            if (read != typeof(DBNull))
                            {
                                // Convert.ToSingle accepts the double that a REAL column returns.
                                fields[i].SetValue(obj, Convert.ToSingle(field));
                            }
                        }
                        else if (fields[i].FieldType==typeof(sbyte))
                        {
                            Type read = field.GetType();
                            long fieldValue = 0;
                            if (read != typeof(DBNull))
                            {
                                // Integer columns arrive as boxed long, which this unboxing cast
                                // requires; DBNull leaves 0.
                                fieldValue = (long)field;
                            }
                            sbyte[] converted = new sbyte[1];
                            // Keeps only the first byte of the long's bytes. On a little-endian
                            // machine, a stored 200 gives C8 and reads back as -56.
                            Buffer.BlockCopy(BitConverter.GetBytes(fieldValue), 0, converted, 0, 1);
                            sbyte actual = (sbyte)converted[0];
                            fields[i].SetValue(obj, actual);
                        }
                        else if (fields[i].FieldType == typeof(byte))
                        {
                            Type read = field.GetType();
                            long fieldValue = 0;
                            if (read != typeof(DBNull))
                            {
                                fieldValue = (long)field;
                            }
                            // The first byte on a little-endian machine: 300 (0x12C) keeps 0x2C
                            // and gives 44.
                            byte converted = BitConverter.GetBytes(fieldValue)[0];
                            fields[i].SetValue(obj, converted);
                        }
                        else if (fields[i].FieldType == typeof(short))
                        {
                            Type read = field.GetType();
                            long fieldValue = 0;
                            if (read != typeof(DBNull))
                            {
                                fieldValue = (long)field;
                            }
                            // The first two bytes are reinterpreted: on a little-endian machine
                            // 40000 reads back as -25536.
                            short converted = BitConverter.ToInt16(BitConverter.GetBytes(fieldValue), 0);
                            fields[i].SetValue(obj, converted);
                        }
                        else if (fields[i].FieldType == typeof(ushort))
                        {
                            long fieldValue = 0;
                            Type read = field.GetType();
                            if (read != typeof(DBNull))
                            {
                                fieldValue = (long)field;
                            }
                            // The first two bytes are read unsigned: a value stored as -1 reads
                            // back as 65535.
                            ushort converted = BitConverter.ToUInt16(BitConverter.GetBytes(fieldValue), 0);
                            fields[i].SetValue(obj, converted);
                        }
                        else if (fields[i].FieldType == typeof(int))
                        {
                            Type read = field.GetType();
                            long fieldValue = 0;
                            if (read != typeof(DBNull))
                            {
                                fieldValue = (long)field;
                            }
                            // The first four bytes are reinterpreted, so a long beyond the int
                            // range keeps only its low 32 bits.
                            int converted = BitConverter.ToInt32(BitConverter.GetBytes(fieldValue), 0);
                            fields[i].SetValue(obj, converted);
                        }
                        else if (fields[i].FieldType == typeof(uint))
                        {
                            long fieldValue = 0;
                            Type read = field.GetType();
                            if (read != typeof(DBNull))
                            {
                                fieldValue = (long)field;
                            }
                            byte[] bytes = BitConverter.GetBytes(fieldValue);
                            // Reinterprets the first four bytes: 4294967295 comes back unchanged,
                            // and a stored -1 also reads as 4294967295.
                            uint converted = BitConverter.ToUInt32(bytes, 0);
                            fields[i].SetValue(obj, converted);
                        }
                        else if (fields[i].FieldType == typeof(ulong))
                        {
                            long fieldValue = 0;
                            Type read = field.GetType();
                            if (read != typeof(DBNull))
                            {
                                fieldValue = (long)field;
                            }
                            byte[] bytes = BitConverter.GetBytes(fieldValue);
                            // Reverses InsertData's ulong encoding: the long -1 written for
                            // ulong.MaxValue becomes 18446744073709551615 again.
                            ulong converted = BitConverter.ToUInt64(bytes, 0);
                            fields[i].SetValue(obj, converted);
                        }
                        else if (fields[i].FieldType == typeof(char))
                        {
                            string fieldValue = "";
                            Type read = field.GetType();
                            if (read != typeof(DBNull))
                            {
                                fieldValue = field?.ToString() ?? "";
                            }
                            // The "\0" substitution above guarantees that index 0 exists here.
                            char converted = fieldValue[0];
                            fields[i].SetValue(obj, converted);
                        }
                        else
                        {
                            Type read = field.GetType();
                            if (field is DBNull)
                            {
                                // Strings and the remaining primitive types get the raw value,
                                // with DBNull turned into null.
                                field = null;
                            }
                            fields[i].SetValue(obj, field);
                        }
                    }

                    //Object graphs
                }
                else if (fields[i].FieldType.IsEnum)
                {
                    string typeValue = "";
                    if (level == 0)
                    {
                        typeValue = fields[i].DeclaringType.Name + objectGraphSeparator + fields[i].Name;
                    }
                    else
                    {
                        typeValue = path + objectGraphSeparator + fields[i].Name;
                    }

                    // Enum names written by InsertData are parsed ignoring case. A missing or
                    // empty value sets null.
                    string foundvalue = getValue(reader, typeValue)?.ToString() ?? "";
                    object enum_value = null;
                    if (!string.IsNullOrEmpty(foundvalue))
                    {
                        enum_value = Enum.Parse(fields[i].FieldType, foundvalue, true);
                    }
                    fields[i].SetValue(obj, enum_value);
                }
                else if (conversionMap.ContainsKey(fields[i].FieldType))
                {
                    string typeValue = "";
                    if (level == 0)
                    {
                        typeValue = fields[i].DeclaringType.Name + objectGraphSeparator + fields[i].Name;
                    }
                    else
                    {
                        typeValue = path + objectGraphSeparator + fields[i].Name;
                    }

                    object field = getValue(reader, typeValue);
                    // Non-primitive types with a converter, such as DateTime, are read as text and
                    // converted. A DBNull reaches Unserialize as an empty string, since that is
                    // DBNull's text form.
                    object converted = conversionMap[fields[i].FieldType].Unserialize(field.ToString());

                    fields[i].SetValue(obj, converted);
                }
                else
                {
                    string typeValue = "";
                    if (level == 0)
                    {
                        typeValue = fields[i].DeclaringType.Name + objectGraphSeparator + fields[i].Name;
                    }
                    else
                    {
                        typeValue = path + objectGraphSeparator + fields[i].Name;
                    }

                    // Any other field is treated as a nested object. A new instance is made,
                    // filled from the columns under this field's prefix, and assigned. A boxed
                    // struct is filled before SetValue copies it into the field.
                    object subField = Activator.CreateInstance(fields[i].FieldType);
                    RecursiveUnmarshallObject(level + 1, reader, typeValue, subField);
                    fields[i].SetValue(obj, subField);
                }

            }
        }

        private string GetStringValue(SQLiteDataReader reader, string fieldName)
        {
            // Returns the column's text form. A null reference and DBNull both give an empty
            // string.
            int ord = reader.GetOrdinal(fieldName);
            object val = reader.GetValue(ord) ;
            string fieldValue = val?.ToString() ?? "";
            return fieldValue;
        }

        private object getValue(SQLiteDataReader reader, string fieldName)
        {
            // Returns null when the ordinal is negative or the read throws. Callers therefore
            // treat null as a missing column and DBNull as a column that is present but NULL.
            int ord = reader.GetOrdinal(fieldName);
            object val = null;
            if (ord > -1)
            {
                try
                {
                    val = reader.GetValue(ord);
                }
                catch (Exception)
                {
                    //There are sporadically names which may not exist in the 
                    //table version of this object. This could be handled better
                }
            }
            return val;
        }



        #endregion

        #region Internal helper functions



        private string getStringField(SQLiteDataReader reader, string fieldName)
        {
            // Same as getValue, but gives an empty string in place of null.
            object value = getValue(reader, fieldName);
            if (value != null)
            {
                return value.ToString();
            }
            return "";
        }


        /// <summary>
        /// This function only gets column names from the objects table.
        /// </summary>
        /// <returns></returns>
        private List<ReflectNameInfo> GetColumnNames()
        {
            // Lists the current Objects columns; returns an empty list without touching the file
            // when it does not exist.
            List<ReflectNameInfo> tableNames = new List<ReflectNameInfo>();

            if (FileExists)
            {
                ReadyDB();
                string tableInfoString = "pragma table_info(Objects);";
                SQLiteCommand c = connection.CreateCommand();
                c.CommandText = tableInfoString;

                SQLiteDataReader reader = c.ExecuteReader();

                while (reader.Read())
                {
                    int columnNameOrd = reader.GetOrdinal("name");
                    int columnTypeOrd = reader.GetOrdinal("type");
                    string columnType = reader.GetString(columnTypeOrd);
                    string columnName = reader.GetString(columnNameOrd);
                    // Value is null and Queryable is false here; InsertColumns compares these
                    // entries against the reflected fields.
                    tableNames.Add(new ReflectNameInfo(columnName, columnType, null, false, new object[0]));
                }
                reader.Close();
            }
            return tableNames;
        }

        /// <summary>
        /// Grows the Objects schema so every reflected field has a column before InsertData names
        /// it. A field counts as existing when ReflectNameInfo.Equals matches any current column.
        /// Otherwise it is added with its declared type and, if Queryable, indexed.
        /// </summary>
        private void InsertColumns(List<ReflectNameInfo> fieldNames)
        {
            ReadyDB();
            string tableEdit = "ALTER TABLE Objects ADD ";
            

            List<ReflectNameInfo> existingColumns = GetColumnNames();
            foreach (ReflectNameInfo field in fieldNames)
            {
                bool exists = false;
                //Skip existing collumns.
                foreach (ReflectNameInfo existing in existingColumns)
                {
                    if (existing.Equals(field))
                    {
                        exists = true;
                        break;
                    }
                }
                if (!exists)
                {
                    try
                    {
                        SQLiteCommand cmd = connection.CreateCommand();
                        // The name is single-quoted because field names contain dots, as in Foo.x.
                        cmd.CommandText = tableEdit + "'" + field.fieldName + "' " + field.fieldType + ";";
                        cmd.ExecuteNonQuery();

                        if (field.Queryable)
                        {
                            // This statement has no IF NOT EXISTS, so an index of the same name
                            // already in the file ends in the wrapped exception below.
                            string createIndexString = "CREATE INDEX '" + field.fieldName + ".idx' ON Objects([" + field.fieldName + "]);";
                            SQLiteCommand createIndx = connection.CreateCommand();
                            createIndx.CommandText = createIndexString;
                            createIndx.ExecuteNonQuery();
                        }
                    }
                    catch (Exception exc)
                    {
                        throw new Exception("Exception creating new column in table.", exc);
                    }

                }
            }
        }

        /// <summary>
        /// Opens the connection, and builds the schema, whenever it is Closed. After Close, the
        /// next call therefore reopens the file. CreateDatabase's false result is not used here;
        /// commands issued afterwards on the unopened connection throw.
        /// </summary>
        private void ReadyDB()
        {
            if (connection.State == System.Data.ConnectionState.Closed)
            {
                CreateDatabase();
            }
        }
        #endregion



        #region Database storage
        public static string DateTimeToString(DateTime time)
        {
            // Fixed-width 24-hour text with milliseconds, so comparing the strings orders them by
            // time. The max/min bounds and the TimeStamp index rely on this.
            string iso8601 = "yyyy-MM-dd HH:mm:ss.fff";
            return time.ToString(iso8601);
        }

        private string GetDateTimeAppend()
        {
            // Returns the counter as exactly eight digits, padded on the right with zeros and cut
            // when longer. A counter of 4567 gives "45670000", and 123456789 gives "12345678".
            string ret = uniqueDateTimeAppend.ToString().PadRight(8, '0');
            uniqueDateTimeAppend++;
            // Each call advances the counter; if it ever passes long.MaxValue and turns negative,
            // it restarts at 0.
            if (uniqueDateTimeAppend < 0)
            {
                uniqueDateTimeAppend = 0;
            }
            if (ret.Length > 8)
            {
                ret = ret.Substring(0, 8);
            }
            return ret;
        }

        /// <summary>
        /// Inserts data into our database file.
        /// </summary>
        /// <param name="time"></param>
        /// <param name="className"></param>
        /// <param name="data"></param>
        /// <returns>The AutoIncID of the inserted object on success.</returns>
        public int InsertData(DateTime time, string className, List<ReflectNameInfo> data, int numberNotes)
        {
            // Writes one Objects row from the reflected field list, then its matching FTS row.
            // Returns the new AutoIncID, or -1 when no id comes back. The columns named here must
            // already exist, which Insert ensures through InsertColumns.
            ReadyDB();

            // The stored TimeStamp is the millisecond text plus a dot and eight counter digits, so
            // rows inserted in the same millisecond still get distinct values.
            string timeStamp = DateTimeToString(time) + "." + GetDateTimeAppend();
            // TimeSpan text such as 14:30:05.1230000 goes into the TimeOfDay column.
            string timeOfDay = time.TimeOfDay.ToString();

            // The column list and the parameter list start with the four fixed columns. They then
            // grow in step, one entry for each field whose value is not null.
            string insertStringBase = string.Format("'{0}', '{1}', '{2}', '{3}', ",
                CLASS_NAME,//0
                TIME_STAMP,//1
                TIME_OF_DAY,//2
                OBJECTS_NUM_NOTES);//3
            
            string valuesBase = string.Format("@{0}, @{1}, @{2}, @{3}, ",
                CLASS_NAME,//0
                TIME_STAMP,//1
                TIME_OF_DAY,//2
                OBJECTS_NUM_NOTES);//3

            string ftsDelineator = "";

            //build the data parameters
            for (int i = 0; i < data.Count; i++)
            {
                if (data[i].value != null)
                {
                    insertStringBase += "'" + data[i].fieldName + "'";
                    insertStringBase += ", ";
                    if (data[i].Queryable)
                    {
                        // Only Queryable values enter the full-text string, each followed by two
                        // spaces.
                        ftsDelineator += data[i].value + FTS_DELINEATOR;
                    }
                    // The parameter name replaces '.' with '_', and the binding loop below builds
                    // the same name, so column Foo.x pairs with @Foo_x.
                    valuesBase += "@" + data[i].fieldName.Replace('.', '_') + ", ";
                }
            }
            // Removes the trailing ", ". The four fixed entries guarantee there is always one to
            // remove.
            insertStringBase = insertStringBase.Remove(insertStringBase.Length - 2, 2);
            valuesBase = valuesBase.Remove(valuesBase.Length - 2, 2);
            string queryString = string.Format("INSERT INTO {0}({1}) VALUES ({2});",
                        OBJECTS_TABLE_NAME, insertStringBase, valuesBase);
            SQLiteCommand cmd = new SQLiteCommand(queryString, connection);

            cmd.Parameters.AddWithValue("@" + CLASS_NAME.Replace('.','_'), className);
            cmd.Parameters.AddWithValue("@" + TIME_STAMP.Replace('.','_'), timeStamp);
            cmd.Parameters.AddWithValue("@" + TIME_OF_DAY.Replace('.','_'), timeOfDay);
            cmd.Parameters.AddWithValue("@" + OBJECTS_NUM_NOTES.Replace('.','_'), numberNotes);

            foreach (ReflectNameInfo data_item in data)
            {
                //Continue past those unsuported field value pairs.
                if (data_item == null ||
                    data_item.value == null ||
                    data_item.fieldName == null ||
                    data_item.fieldType == null)
                {
                    // Entries with null values were left out of the column list above, so they are
                    // skipped here as well.
                    continue;
                }
                string fieldName = "@" + data_item.fieldName.Replace('.','_');
                object val = data_item.value;
                if (val == null) { continue; }

                if (val is string || val is char)
                {
                    // A char is stored as a one-character string.
                    val = val?.ToString() ?? "";
                }
                else if (val is bool)
                {
                    // Booleans are stored as 1 or 0 and read back by comparing the text against
                    // "0".
                    val = ((bool)val) ? 1 : 0;
                }
                else if (val is ulong)
                {
                    //https://www.sqlite.org/datatype3.html
                    byte[] bytes = BitConverter.GetBytes((ulong)val);
                    // SQLite integers are signed 64-bit, so the ulong's bits are stored as a long.
                    // ulong.MaxValue is written as -1 and restored by RecursiveUnmarshallObject.
                    val = BitConverter.ToInt64(bytes, 0);
                }
                else if (val is DateTime)
                {
                    // Uses the same text format as TimeStamp; the registered DateTime converter
                    // reads it back.
                    val = DateTimeToString((DateTime)val) ?? "";
                }else
                {
                    if (val.GetType().IsEnum)
                    {
                        // Enums are stored by name. A value with no defined name, such as a
                        // combination of flags, gives null and is stored as an empty string.
                        string valstr = Enum.GetName(val.GetType(), val);
                        val = valstr ?? "";
                    }
                }


                cmd.Parameters.AddWithValue(fieldName, val);
            }

            cmd.ExecuteNonQuery();

            // last_insert_rowid returns the newest row id on this connection, the AutoIncID just
            // assigned; it is narrowed to int.
            string scalarString = "select last_insert_rowid();";
            SQLiteCommand cmd2 = new SQLiteCommand(scalarString, connection);
            object obj = cmd2.ExecuteScalar();
            int createObjectIndex = (int)((long?)obj ?? -1);

            string processingText = "@FTSValues";

            // The code relies on this FTS row getting the same rowid as the Objects row just
            // written. UpdateQueryData, GetFTSQueryData and RepopulateFtsIndex all address the FTS
            // row by that AutoIncID.
            string queryString2 = string.Format("INSERT INTO {0} VALUES({1});", FTS_TABLE_NAME, processingText);
            SQLiteCommand ftsCmd = new SQLiteCommand(queryString2, connection);
            ftsCmd.Parameters.AddWithValue(processingText, ftsDelineator);
            ftsCmd.ExecuteNonQuery();

            return createObjectIndex;
        }

        /// <summary>
        /// Close the DB, invalidating this accessor.
        /// </summary>
        public void Close()
        {
            // Only closes the connection; the object stays usable, and ReadyDB reopens it on the
            // next call.
            if (connection != null)
            {
                try
                {
                    connection.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Starts an SQLite transaction.
        /// </summary>
        public void StartTransaction()
        {
            // SQLite rejects BEGIN while a transaction is open, so these calls must not nest. Each
            // must be paired with EndTransaction on the same connection.
            ReadyDB();

            using (SQLiteCommand cmd = new SQLiteCommand("begin", connection))
            {
                cmd.ExecuteNonQuery();
            }

        }

        /// <summary>
        /// Ends an SQLite trasaction.
        /// </summary>
        public void EndTransaction()
        {
            // END is SQLite's synonym for COMMIT. There is no ReadyDB here, so it relies on
            // StartTransaction having opened the connection.
            using (SQLiteCommand cmd = new SQLiteCommand("end", connection))
            {
                cmd.ExecuteNonQuery();
            }
        }

        private void UpdateQueryData(int rowid, string queryData)
        {
            // Replaces the full-text string of the FTS row whose rowid equals the object's
            // AutoIncID. The id is an int written into the SQL; the text is bound as a parameter.
            string cmdText = string.Format("update {0} SET [{1}] = @queryData where {2} = {3};", FTS_TABLE_NAME, FTS_QUERY_DATA,
                "rowid", rowid);
            SQLiteCommand scmd = new SQLiteCommand(cmdText, connection);
            scmd.Parameters.AddWithValue("@queryData", queryData ?? "");
            object obj1 = scmd.ExecuteNonQuery();
        }

        private string GetFTSQueryData(int rowid)
        {
            // Returns the current text of that FTS row, or null when no such row exists.
            string cmdText = string.Format("select {0} from {1} where [{2}]={3};", FTS_QUERY_DATA, FTS_TABLE_NAME, "rowid", rowid);
            SQLiteCommand scmd = new SQLiteCommand(cmdText, connection);
            object result = scmd.ExecuteScalar();

            if (result == null)
            {
                return null;
            }
            else
            {
                return result.ToString();
            }
        }

        public void IncrementObjectNoteCount(int objectRowID)
        {
            // Reads NumberNotes and writes back one more, so 3 becomes 4. When no row matches,
            // ExecuteScalar gives null, counting starts from 0, and the update then changes
            // nothing.
            string updateString = "SELECT NumberNotes FROM Objects WHERE AutoIncID=" + objectRowID.ToString();
            SQLiteCommand cmd = connection.CreateCommand();
            cmd.CommandText = updateString;
            object result = cmd.ExecuteScalar();
            long numberNotes = (long)(result ?? (object)0L);
            numberNotes++;

            string updateString2 = string.Format("UPDATE {0} SET {1}={2} where {3}={4}"
                , OBJECTS_TABLE_NAME, OBJECTS_NUM_NOTES, numberNotes, OBJECTS_PRIMARYKEY, objectRowID);
            cmd = connection.CreateCommand();
            cmd.CommandText = updateString2;
            cmd.ExecuteNonQuery();
        }


        private int InsertNote(int objectRowID, DBNote note, bool updateNoteCount)
        {
            // The note's text is appended to the object's full-text string first, so a text search
            // can find the object by words in its notes. A null existing string concatenates as
            // empty.
            string queryData = GetFTSQueryData(objectRowID);
            queryData += note.Note;
            queryData += FTS_DELINEATOR;
            UpdateQueryData(objectRowID, queryData);

            if (updateNoteCount)
            {
                IncrementObjectNoteCount(objectRowID);
            }

            // Creates the Notes table when the file lacks one, then rechecks. If the table still
            // cannot be found, the note is not stored and -1 is returned.
            bool processNote = false;

            if (CheckNotesTableExists())
            {
                processNote = true;
            }
            else
            {
                // FixNotesTable opens its own transaction, so this path must not be reached inside
                // StartTransaction.
                FixNotesTable();
                // Clears the cache so that CheckNotesTableExists queries the file again.
                _checkedNotesTableExists = false;
                if (CheckNotesTableExists())
                {
                    processNote = true;
                }
            }

            if (processNote)
            {
                // The note's timestamp uses the same text format as Objects.TimeStamp, without the
                // appended sort digits.
                string timeStamp = DateTimeToString(note.Timestamp);
                string queryString = string.Format("INSERT INTO {0}([{1}], [{2}], [{3}]) VALUES({4}, @timeStamp, @note);",
                        DBNOTE_TABLE_NAME,
                        DBNOTE_ROWID, TIME_STAMP, DBNOTE_NOTE_NAME,
                        objectRowID);
                SQLiteCommand cmd = new SQLiteCommand(queryString, connection);
                cmd.Parameters.AddWithValue("@timeStamp", timeStamp);
                cmd.Parameters.AddWithValue("@note", note.Note ?? "");
                cmd.ExecuteNonQuery();

                string scalarString = "select last_insert_rowid();";
                SQLiteCommand cmd2 = new SQLiteCommand(scalarString, connection);
                object obj = cmd2.ExecuteScalar();
                // Returns the id SQLite assigned to the new Notes row, narrowed to int.
                int createObjectIndex = (int)((long?)obj ?? -1);
                return createObjectIndex;
            }
            else
            {
                return -1;
            }
        }


        /// <summary>
        /// This function inserts the wrapped object into our data base, along with
        /// any of its notes that have not been stored yet.
        /// </summary>
        /// <param name="wrapper">The wrapped object to insert.</param>
        /// <param name="queryableFields">The fields which the object will be queryable by.</param>
        /// <returns>The AutoIncId integer of the object.</returns>
        public int Insert(
            DBObject wrapper,
            HashSet<FieldInfo> queryableFields
            )
        {
            // Writes the wrapper's object when it has no row id yet, then stores each of its notes
            // that has no row id. Returns the object's AutoIncID, either new or taken from the
            // wrapper.
            object obj = wrapper.Data;
            DateTime time = wrapper.Timestamp;
            int createObjectIndex = 0;
            // True when the wrapper already has a row id. It becomes InsertNote's updateNoteCount,
            // so NumberNotes is incremented per note only for objects stored earlier. A new
            // object's count comes from wrapper.Count through InsertData.
            bool doesntHaveRowid = wrapper.RowID.HasValue;
            //Create the object itself
            if (!wrapper.RowID.HasValue)
            {
                // Reflects the field names, types and values. InsertColumns must run before
                // InsertData so that every named column exists.
                List<ReflectNameInfo> fieldNames = ReflectionUtil.GetFieldNames(obj, queryableFields);

                InsertColumns(fieldNames);
                //Write the data out.
                try
                {
                    // The assembly-qualified type name is stored in ClassName so that
                    // UnmarshallObject can resolve it with Type.GetType.
                    createObjectIndex = InsertData(
                        time,
                        obj.GetType().AssemblyQualifiedName,
                        fieldNames, wrapper.Count);
                }
                catch (Exception exc)
                {
                    throw exc;
                }
            }
            else
            {
                createObjectIndex = (int)wrapper.RowID.Value;
            }

            DateTime start = DateTime.Now;
            //Add any notes to this file which are pertinent to the returned
            //rowID.
            foreach (DBNote note in wrapper)
            {
                // Only notes without a RowID are written, so storing the same wrapper again adds
                // no duplicates. Each note receives its new Notes id, or -1 when no Notes table
                // could be made.
                if (!note.RowID.HasValue)
                {
                    int noteRowID = InsertNote(createObjectIndex, note, doesntHaveRowid);
                    note.RowID = noteRowID;
                }
            }

            return createObjectIndex;
        }

        /// <summary>
        /// Rebuilds every FTS row's text from the Objects columns whose upper-cased name equals or
        /// contains one of the given strings. The list entries are not upper-cased, so they only
        /// match when given in upper case. Example: "NAME" selects column Person.name.
        /// </summary>
        public void RepopulateFtsIndex(List<string> queryableFieldsList)
        {
            ReadyDB();

            List<ReflectNameInfo> columns = GetColumnNames();
            List<ReflectNameInfo> interstingColumns = new List<ReflectNameInfo>();

            foreach (ReflectNameInfo info in columns)
            {
                string rN = info.fieldName.ToUpper();
                if (queryableFieldsList.Any(q => q==rN || rN.Contains(q)))
                {
                    interstingColumns.Add(info);
                }
            }

            string colString = "";
            foreach (ReflectNameInfo info in interstingColumns)
            {
                if (!string.IsNullOrEmpty(colString))
                {
                    colString += " || ";
                }

                // Each column contributes its value, or an empty string when NULL, followed by the
                // two-space delimiter, and the pieces are joined with ||: ifnull([A],'') || '  '
                // || ifnull([B],'') || '  '.
                colString += "ifnull([" + info.fieldName + "],'') || '" + SQLiteDBFile.FTS_DELINEATOR + "' ";
            }

            string ftsQuery = "SELECT " + colString + " AS Result ";
            // Correlated subquery: each FTS row takes the text built from the Objects row whose
            // AutoIncID equals its rowid. Note text appended earlier by InsertNote is not among
            // these columns, so the rebuilt text leaves it out.
            ftsQuery += "FROM " + SQLiteDBFile.OBJECTS_TABLE_NAME + " WHERE " + SQLiteDBFile.OBJECTS_TABLE_NAME + "." + SQLiteDBFile.OBJECTS_PRIMARYKEY +
                "=" + SQLiteDBFile.FTS_TABLE_NAME + ".rowid";

            string outerQuery = "UPDATE " + SQLiteDBFile.FTS_TABLE_NAME + " SET QueryData = " +
            "( " + ftsQuery + " )";

            // The whole update runs inside one transaction.
            StartTransaction();
            //REINDEX FTS table
            SQLiteCommand cmd3 = new SQLiteCommand(outerQuery, connection);
            cmd3.ExecuteNonQuery();
            EndTransaction();
        }

        /// <summary>
        /// This method recreates the Notes table. It should be called
        /// during unusual circumstances, such as when opening an old database without
        /// a notes table.
        /// </summary>
        public void FixNotesTable()
        {
            // Builds the same Notes table and indexes as CreateTables. Every statement uses IF NOT
            // EXISTS, so running it on a file that already has them changes nothing.
            ReadyDB();

            StartTransaction();
            //create notes table
            SQLiteCommand cmd2;
            string noteTableString = string.Format("CREATE TABLE IF NOT EXISTS {0}"+
                "(AutoIncID INTEGER PRIMARY KEY, RowID INTEGER references {1}(AutoIncID), {2} DATE, {3} STRING);",
                DBNOTE_TABLE_NAME, OBJECTS_TABLE_NAME, TIME_STAMP, DBNOTE_NOTE_NAME);
            cmd2 = connection.CreateCommand();
            cmd2.CommandText = noteTableString;
            cmd2.CommandType = System.Data.CommandType.Text;
            cmd2.ExecuteNonQuery();

            string createIndexString = "CREATE INDEX IF NOT EXISTS 'RowID.idx' ON Notes([RowID]);";
            SQLiteCommand createIndx = connection.CreateCommand();
            createIndx.CommandText = createIndexString;
            createIndx.ExecuteNonQuery();

            createIndexString = "CREATE INDEX IF NOT EXISTS 'Notes.TimeStamp.idx' ON Notes([TimeStamp]);";
            createIndx = connection.CreateCommand();
            createIndx.CommandText = createIndexString;
            createIndx.ExecuteNonQuery();

            createIndexString = "CREATE INDEX IF NOT EXISTS 'Note.idx' ON Notes([Note]);";
            createIndx = connection.CreateCommand();
            createIndx.CommandText = createIndexString;
            createIndx.ExecuteNonQuery();

            EndTransaction();
        }

        #endregion


    }
}
