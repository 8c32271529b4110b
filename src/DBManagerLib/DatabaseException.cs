using System;

namespace DBManagerLib
{
    /// <summary>
    /// The exception that is thrown when an operation against the database fails.
    /// </summary>
    public class DatabaseException : Exception
    {
        /// <summary>
        /// Chains with a null cause, so InnerException stays null.
        /// </summary>
        public DatabaseException(string msg)
            :this(msg, null) { }

        /// <summary>
        /// Keeps e as InnerException.
        /// </summary>
        public DatabaseException(string msg, Exception e)
            :base(msg, e)
        {
        }
    }
}
