using System.Collections.Generic;
using DBManagerLib;
using TurboVUi;

namespace DatabaseViewer
{
    /// <summary>
    /// Raised with the event of the row the user selected.
    /// </summary>
    public delegate void OnHistoryEventSelected(HistoryEventWrapper evt);

    /// <summary>
    /// An archived event together with the notes stored for it.
    /// </summary>
    public class HistoryEventWrapper
    {
        private readonly HistoryEventV2 historyEvent;
        private readonly List<Note> notes;

        public HistoryEventWrapper(HistoryEventV2 historyEvent, List<Note> notes)
        {
            this.historyEvent = historyEvent;
            this.notes = notes ?? new List<Note>();
        }

        public HistoryEventV2 HistoryEvent
        {
            get { return historyEvent; }
        }

        public IEnumerable<Note> Notes
        {
            get { return notes; }
        }
    }
}
