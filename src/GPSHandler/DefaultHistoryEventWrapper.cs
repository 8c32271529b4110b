/*
 * Pairs a history event with a display name, which is an empty string when none is given.
 */
using System;
using TurboVUi;

namespace GPSHandler
{
    public class DefaultHistoryEventWrapper : IHistoryEventWrapper
    {
        private HistoryEventV2 evt;

        public string Name {get;set;}

        public DefaultHistoryEventWrapper(HistoryEventV2 evt) : this(evt, "") {

        }
        public DefaultHistoryEventWrapper(HistoryEventV2 evt, String name)
        {
            this.evt = evt;
            this.Name = name;
        }

        public HistoryEventV2 HistoryEvent { get { return evt; } }
    }
}
