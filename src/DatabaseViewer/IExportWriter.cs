using System.Collections.Generic;
using System.IO;

namespace DatabaseViewer
{
    /// <summary>
    /// Writes exported events to a text file of one format.
    /// </summary>
    public interface IExportWriter
    {
        /// <summary>
        /// The file extension of the format, without the dot.
        /// </summary>
        string Extension { get; }

        void WriteHeader(TextWriter stream);

        void WriteData(TextWriter stream, IEnumerable<HistoryEventWrapper> objs);
    }
}
