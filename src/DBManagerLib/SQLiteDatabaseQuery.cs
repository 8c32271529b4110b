/*
 * Holds one search over the Objects table and renders it as SQLite SELECT text. The search is a
 * UTC time window, full-text keywords, type filters, an optional condition tree, a row limit and a
 * sort order. Keywords are never spliced into the SQL: both builders reference the FTSQueryParam
 * placeholder, and GetFTSQueryParams supplies the keyword text to bind to it. Time bounds, type
 * filters and conditions, by contrast, are written into the string directly. Construct the query,
 * adjust Limit, Keywords or FilterTypes, then call CreateQueryCountString or CreateQueueryString;
 * each call rebuilds the text from the current state.
 */
namespace DBManagerLib
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public class SQLiteDatabaseQuery 
    {
        /// <summary>
        /// The column both builders sort by.
        /// </summary>
        private const string timestampField = "TimeStamp";

        /// <summary>
        /// Suffixes written after '.' on the start and end timestamp strings, e.g.
        /// '&lt;start&gt;.00000000'. The bounds are then compared as quoted text.
        /// </summary>
        public const string MIN_TIME_APPEND = "00000000";
        public const string MAX_TIME_APPEND = "99999999";

        /// <summary>
        /// Full-text keywords. The constructors never leave this null.
        /// </summary>
        private IEnumerable<string> userQuery;

        private long limit;
        private BooleanExpression conditions;
        /// <summary>
        /// Field lists for each filter type, rebuilt by the FilterTypes setter, which locks on this
        /// dictionary.
        /// </summary>
        private Dictionary<Type, List<ReflectNameInfo>> objGraphHash;
        private List<Type> filterTypes;
        private bool fieldsAllMustMatch;
        private bool showOnlyObjectsWithNotes;
        private DateTime startTime;
        private string startTimeAppend;
        private DateTime endTime;
        private string endTimeAppend;
        private string tableName;
        private OrderType ordering;

        /// <summary>
        /// Builds the WHERE fragment from type filters and the condition tree. Filter types A and B
        /// plus condition C give "(+ClassName='A…' OR +ClassName='B…') AND C". With neither, the
        /// result is empty and the builders add no clause.
        /// </summary>
        public string FilterConditions
        {
            get
            {
                string[] filters = null;
                lock (filterTypes)
                {
                    filters = new string[filterTypes.Count];
                    for (int i = 0; i < filterTypes.Count; i++)
                    {
                        Type filterT = filterTypes[i];
                        // Each type name is its quoted AssemblyQualifiedName.
                        string name = "'" + filterT.AssemblyQualifiedName + "'";
                        name = "+ClassName=" + name;
                        filters[i] = name;
                    }
                }

                string filterClause = "";
                if (filters.Length > 0)
                {
                    filterClause += "(" + String.Join(" OR ", filters) + ")";
                }
                if (conditions != null)
                {
                    if (filters.Length > 0)
                        filterClause += " AND ";
                    filterClause += conditions.Representation(0);
                }
                return filterClause;
            }
        }

        /// <summary>
        /// Joins keywords with a space when all must match, else with ' OR ', e.g. ['red','car']
        /// gives 'red car' or 'red OR car'. No keywords give an empty string.
        /// </summary>
        public string KeywordsInQuery
        {
            get
            {
                string fieldsClause = "";
                foreach (string kw in userQuery)
                {
                    fieldsClause += kw;
                    if (fieldsAllMustMatch)
                        fieldsClause += " ";
                    else
                        fieldsClause += " OR ";
                }

                if (fieldsClause.Length > 0)
                {
                    // Cuts the trailing 1-character space or 4-character ' OR ' left after the
                    // last keyword.
                    if (fieldsAllMustMatch)
                        fieldsClause = fieldsClause.Substring(0, fieldsClause.Length - 1);
                    else
                        fieldsClause = fieldsClause.Substring(0, fieldsClause.Length - 4);
                }

                return fieldsClause;
            }
        }

        public IEnumerable<string> Keywords
        {
            get { return this.userQuery; }
            set
            {
                this.userQuery = value;
            }
        }

        public bool FieldsAllMustMatch { get { return fieldsAllMustMatch; } }
        public bool ShowOnlyObjectsWithNotes { get { return showOnlyObjectsWithNotes; } }


        /// <summary>
        /// Setting rebuilds both the type list and objGraphHash. Each type is instantiated with
        /// Activator.CreateInstance so its fields can be walked, so a type without a public
        /// parameterless constructor makes the setter throw. A null value leaves an empty list.
        /// </summary>
        public IEnumerable<Type> FilterTypes
        {
            get { return this.filterTypes.AsReadOnly(); }
            set
            {
                List<Type> types = new List<Type>();
                lock (this.objGraphHash)
                {
                    this.objGraphHash.Clear();
                    if (value != null)
                    {
                        foreach (Type t in value)
                        {
                            types.Add(t);
                            List<ReflectNameInfo> names = ReflectionUtil.GetFieldNames(Activator.CreateInstance(t), null);
                            this.objGraphHash[t] = names;
                        }
                    }
                }
                // A fresh list is assigned, so the caller's collection is copied rather than
                // shared.
                this.filterTypes = types;
            }
        }



        /// <summary>
        /// Copies another query's settings. Filter types are walked again through the FilterTypes
        /// setter, while the keyword sequence and condition tree are shared references. Conditions
        /// and Limit are assigned after the chained constructor, replacing its defaults of none and
        /// 100.
        /// </summary>
        public SQLiteDatabaseQuery(SQLiteDatabaseQuery query)
            : this(query.startTime, query.endTime, query.fieldsAllMustMatch, query.showOnlyObjectsWithNotes, query == null ? null : query.userQuery, query.filterTypes, query.Ordering)
        {
            conditions = query.conditions;
            limit = query.Limit;
        }

        public SQLiteDatabaseQuery(DateTime startTime, DateTime endTime, bool fieldsAllMustMatch, bool showOnlyObjectsWithNotes, IEnumerable<string> userQuery, IEnumerable<Type> filterBy)
            : this(startTime, endTime, fieldsAllMustMatch, showOnlyObjectsWithNotes, userQuery, filterBy, OrderType.ASCENDING)
        {
        }
 
        public SQLiteDatabaseQuery(DateTime startTime, DateTime endTime, bool fieldsAllMustMatch, bool showOnlyObjectsWithNotes, IEnumerable<string> userQuery, IEnumerable<Type> filterBy, OrderType orderType)
        {
            // Validates the window first, so an out-of-order or non-UTC time throws before any
            // other state is set.
            SetSearchTime(startTime, MIN_TIME_APPEND, endTime, MAX_TIME_APPEND);
            this.showOnlyObjectsWithNotes = showOnlyObjectsWithNotes;
            this.fieldsAllMustMatch = fieldsAllMustMatch;
            // Must exist before FilterTypes is assigned, because the setter locks on and clears
            // this dictionary.
            this.objGraphHash = new Dictionary<Type, List<ReflectNameInfo>>();
            this.FilterTypes = filterBy;

            // Null keywords become an empty list, so KeywordsInQuery always has something to
            // enumerate.
            if (userQuery != null)
                this.userQuery = userQuery;
            else
                this.userQuery = new List<string>();

            this.limit = 100;
            this.tableName = "Objects";
            this.ordering = orderType;
        }


        public SQLiteDatabaseQuery(DateTime startTime, DateTime endTime, BooleanExpression conditions) : this(startTime, endTime, conditions, OrderType.ASCENDING) { }

        /// <summary>
        /// This overload starts with an empty filterTypes list, so FilterConditions holds only
        /// the condition tree.
        /// </summary>
        public SQLiteDatabaseQuery(DateTime startTime, DateTime endTime, BooleanExpression conditions, OrderType ordering)
        {
            SetSearchTime(startTime, MIN_TIME_APPEND, endTime, MAX_TIME_APPEND);
            this.userQuery = new string[] { };
            this.filterTypes = new List<Type>();
            this.conditions = conditions;
            this.limit = 100;
            this.tableName = "Objects";
            this.ordering = ordering;
            this.objGraphHash = new Dictionary<Type, List<ReflectNameInfo>>();
        }



        public string TableName { get { return tableName; } }

        public OrderType Ordering { get { return ordering; } }

        /// <summary>
        /// Throws ArgumentException when start is later than end, or when either time is not
        /// DateTimeKind.Utc; the order check runs first. Equal start and end times are accepted.
        /// </summary>
        public void SetSearchTime(DateTime startTime, string startAppend, DateTime endTime, string endAppend)
        {
            if (startTime > endTime)
                throw new ArgumentException("Start time cannot be after end time. Time out of order.");

            if (startTime.Kind != DateTimeKind.Utc)
                throw new ArgumentException("Start time for query was not in UTC.");
            if (endTime.Kind != DateTimeKind.Utc)
                throw new ArgumentException("End time for query was not in UTC.");

            this.startTime = startTime;
            this.startTimeAppend = startAppend;
            this.endTime = endTime;
            this.endTimeAppend = endAppend;
        }


        public DateTime StartTime { get { return this.startTime; } }
        public string StartTimeAppend { get { return this.startTimeAppend; } }
        public DateTime EndTime { get { return this.endTime; } }
        public string EndTimeAppend { get { return this.endTimeAppend; } }


        /// <summary>
        /// Written verbatim after LIMIT; defaults to 100.
        /// </summary>
        public long Limit
        {
            get { return this.limit; }
            set { this.limit = value; }
        }

        private string CreateFieldComparison(int level, List<Expression> typeCond)
        {
            string exprClause = "";
            foreach (Expression ce in typeCond)
            {
                exprClause += ce.Representation(level) + " OR ";
            }
            return exprClause;
        }

        /// <summary>
        /// Formats each bound with SQLiteDBFile.DateTimeToString, then appends '.' and that bound's
        /// suffix.
        /// </summary>
        private string[] getStartEndTimes()
        {
            string startTime = SQLiteDBFile.DateTimeToString(this.startTime) + "." + this.startTimeAppend;
            string endTime = "";

            endTime = SQLiteDBFile.DateTimeToString(this.endTime) + "." + this.endTimeAppend;

            return new string[] {startTime, endTime };
        }


        /// <summary>
        /// Any OrderType other than ASCENDING or DESCENDING throws ArgumentException.
        /// </summary>
        private string GetOrderBySyntax()
        {
            string orderBy = "ASC";
            switch (this.Ordering)
            {
                case OrderType.ASCENDING:
                    orderBy = "ASC";
                    break;
                case OrderType.DESCENDING:
                    orderBy = "DESC";
                    break;
                default:
                    throw new ArgumentException("Unhandled " + typeof(OrderType).Name + " : " + ordering.ToString());
            }
            return orderBy;
        }

        /// <summary>
        /// Ascending excludes the start and includes the end; descending includes the start and
        /// excludes the end. Both bounds are quoted text literals.
        /// </summary>
        private string GetTimestampBoundsCheck(string startDate, string endDate)
        {
            if (Ordering == OrderType.ASCENDING)
            {
                return "o.TimeStamp > '" + startDate + "' AND o.TimeStamp <= '" + endDate + "'";
            }
            else
            {
                return "o.TimeStamp >= '" + startDate + "' AND o.TimeStamp < '" + endDate + "'";
            }
        }

        /// <summary>
        /// The placeholder name the caller binds to the result of GetFTSQueryParams().
        /// </summary>
        public const string FTSQueryParam = "@ftsQueryParam";

        /// <summary>
        /// Returns the joined keyword text, or an empty string when there is none. In that case the
        /// builders omit the MATCH clause, so nothing needs binding.
        /// </summary>
        public string GetFTSQueryParams()
        {
            string queryTerms = this.KeywordsInQuery;
            if (!string.IsNullOrEmpty(queryTerms))
                return queryTerms;
            return "";
        }

        /// <summary>
        /// Builds SELECT * over Objects joined to FTSObjects on AutoIncID = rowid, limited to the
        /// time window, filters, keyword match and optional notes check, then ordered and limited
        /// like CreateQueueryString. It does not join the notes table.
        /// </summary>
        public string CreateQueryCountString()
        {
            string queryTerms = this.KeywordsInQuery;
            string filterConditions = this.FilterConditions;
            string[] startEndTimes = getStartEndTimes();
            string startTime = startEndTimes[0];
            string endTime = startEndTimes[1];
            string ftsMatch = "";

            if (!string.IsNullOrEmpty(queryTerms))
                ftsMatch = " AND [QueryData] match "+FTSQueryParam+" ";

            string selectString = "select * from Objects o, FTSObjects f where o.AutoIncID = f.rowid AND " + this.GetTimestampBoundsCheck(startTime, endTime);
            
            if (!string.IsNullOrEmpty(filterConditions))
            {
                // The filter conditions are added only when present.
                selectString += " AND (" + filterConditions + ")";
            }
            selectString += ftsMatch;
            if (this.showOnlyObjectsWithNotes)
            {
                selectString += "AND o.NumberNotes > 0 ";
            }

            string orderBy = this.GetOrderBySyntax();
            
            selectString += " order by o." + timestampField + " "+orderBy;
            selectString += " LIMIT "+this.Limit;
            return selectString;
        }


        /// <summary>
        /// Builds the main result query. A non-empty primaryKeyList restricts rows to those
        /// AutoIncIDs, and notesTableExists chooses between the real Notes table and a placeholder.
        /// </summary>
        public string CreateQueueryString(List<long> primaryKeyList, bool notesTableExists)
        {
            StringBuilder queryString = new StringBuilder();

            string[] startEnd = this.getStartEndTimes();

            string startTime = startEnd[0];
            string endTime = startEnd[1];

            string queryTerms = this.KeywordsInQuery;
            string filterConditions = this.FilterConditions;
            string ftsMatch = "";
            if (!string.IsNullOrEmpty(queryTerms))
                ftsMatch = " AND [QueryData] match "+FTSQueryParam;



            string notesTableName = "Notes";
            
            // Without a Notes table, a one-row inline subquery with the same column names stands
            // in, holding RowID -1, so the join still resolves its columns.
            if (!notesTableExists)
                notesTableName = "(SELECT CAST('-1' AS INTEGER) AS AutoIncID, CAST('-1' AS INTEGER) AS RowID, datetime('now') AS [TimeStamp], 'NONE' AS Note)";


            // The notes-only branch uses an inner join on n.RowID. The other branch uses a LEFT
            // OUTER JOIN, which keeps objects without notes, with null note columns. Both yield
            // one row per note for an object that has several.
            if (showOnlyObjectsWithNotes)
            {
                queryString.Append(string.Format("SELECT * FROM {0} o, FTSObjects f, "+notesTableName+" n WHERE f.rowid = o.{1} AND f.rowid = n.RowID AND " + GetTimestampBoundsCheck(startTime, endTime), this.TableName, "AutoIncID"));
                if (!string.IsNullOrEmpty(filterConditions))
                {
                    queryString.Append(" AND (" + filterConditions + ")");
                }
                queryString.Append(ftsMatch);

                queryString.Append(" AND o.NumberNotes > 0");
            }
            else
            {
                queryString.Append(string.Format("SELECT * FROM {0} o, FTSObjects f LEFT OUTER JOIN " + notesTableName + " n ON f.rowid = n.RowID WHERE f.rowid = o.AutoIncID AND " + GetTimestampBoundsCheck(startTime, endTime), this.TableName));
                if (!string.IsNullOrEmpty(filterConditions))
                {
                    queryString.Append(" AND (" + filterConditions + ")");
                }
                queryString.Append(ftsMatch);
            }

            if (primaryKeyList != null && primaryKeyList.Count > 0)
            {
                // Keys 3 and 7 add ' AND (o.AutoIncID  IN (3,7))'; a null or empty list adds
                // nothing.
                queryString.Append(string.Format(" AND (o.{0}  IN ({1}))", "AutoIncID", string.Join(",", primaryKeyList)));
            }

            string orderBy = this.GetOrderBySyntax();
            queryString.Append(" ORDER BY o." + timestampField + " " + orderBy);
            // LIMIT counts joined rows, so with several notes per object fewer than Limit distinct
            // objects may come back.
            queryString.Append(" LIMIT " + this.limit);

            return queryString.ToString();
        }
    }



}
