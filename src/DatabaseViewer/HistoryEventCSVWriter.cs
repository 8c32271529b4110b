/*
 * Turns history event wrappers into CSV text for export. WriteHeader emits the fixed column names
 * and WriteData emits one row per wrapper; both go through a shared CSVConverter and flush after
 * every line. Each row starts from common user, gateway, zone, channel and local date and time
 * fields. It then fills type-specific columns depending on whether the event is a GPS,
 * geofence-condition or text event, leaving the other columns empty. The header names must stay in
 * the same order as the values passed in WriteData, and the header is written separately so the
 * caller must emit it first for the columns to line up.
 */
using DBManagerLib;
using System.Collections.Generic;
using System.IO;
using TurboVUi;

namespace DatabaseViewer
{
    /**
     The class containing the logic for writing an object to csv format
     */
    public class HistoryEventCSVWriter : IExportWriter
    {
        /// <summary>
        /// Sixteen header names whose order must match the argument order of the ToCSVString call
        /// in WriteData, or values land under the wrong heading.
        /// </summary>
        readonly string[] strCols;

        /// <summary>
        ///     Used to write values to CSV
        /// </summary>
        CSVConverter csvConvert;

        /// <summary>
        /// Maps a runtime type to its PresentationModel; ModelRepresentationToString is the only
        /// reader.
        /// </summary>
        TypeModelMap typeMap;

        public HistoryEventCSVWriter(TypeModelMap map)
        {

            this.csvConvert = new CSVConverter();
            this.typeMap = map;

            this.strCols = new string[] {
                "Radio Type", "Username", "ID", "Gateway", "Zone", "Channel", "Zn / Ch", "Date", "Time",
                "Fence Name", "Fence Condition Met For",
                "MPH", "Latitude", "Longitude", "Text",
                "Notes"
            };
        }

        ///<inheritdoc />
        public string Extension
        {
            get
            {
                return "csv";
            }
        }

        public void WriteData(TextWriter stream, IEnumerable<HistoryEventWrapper> objs)
        {
            foreach (HistoryEventWrapper hew in objs)
            {
                HistoryEventV2 hist = hew.HistoryEvent;
                string type = PresentationModel.GetAltTextFor(hist.user);
                string username = hist.user.name;
                string id = hist.user.id.ToString();
                string speed = "";
                // Both date and time come from this timestamp converted to local time, formatted
                // with the current culture's short date and long time patterns.
                System.DateTime dt = hew.HistoryEvent.timestamp;
                string date = dt.ToLocalTime().ToShortDateString();
                string time = dt.ToLocalTime().ToLongTimeString();

                var gateway = hist == null ? "" : hist.gatewayName;
                var zone = hist == null ? "" : hist.zoneName;
                var channel = hist == null ? "" : hist.channelName;
                // For zone 3 and channel 7 this produces the text '3 / 7', including the
                // surrounding single quotes.
                var zoneChannel = hist == null ? "" : "'" + hist.zone + " / " + hist.chan + "'";

                string lat = "";
                string lng = "";
                string text = "";
                string fenceName = "";
                string fenceDuration = "";

                string notes = FormatNotesFor(hew.Notes);

                // Only the first matching event type fills its columns. Speed is set only for GPS
                // events, and a geofence event reports its region's Lat1 and Lng1 values as the
                // position.
                if (hist != null)
                {
                    //GPS
                    if (hist is GPSHistoryEventV2)
                    {
                        GPSHistoryEventV2 hgps = (GPSHistoryEventV2)hist;
                        lat = Shared.GPSFormatter.FormatGPSValue(hgps.lat);
                        lng = Shared.GPSFormatter.FormatGPSValue(hgps.lon);
                        speed = hgps.speed.ToString();
                    }
                    //Console fence event
                    else if (hist is GeoFenceConditionHistoryEvent)
                    {
                        GeoFenceConditionHistoryEvent hgfce = (GeoFenceConditionHistoryEvent)hist;
                        fenceName = hgfce.Name;
                        lat = Shared.GPSFormatter.FormatGPSValue(hgfce.Region.Lat1);
                        lng = Shared.GPSFormatter.FormatGPSValue(hgfce.Region.Lng1);
                        fenceDuration = Shared.TimeSpanFormat.ToLongString(hgfce.CondionMetFor);
                    }
                    //Text history event
                    else if (hist is TextHistoryEventV2)
                    {
                        TextHistoryEventV2 thevroe = (TextHistoryEventV2)hist;
                        text = thevroe.text;
                    }
                }

                // Arguments follow the same sixteen-column order as strCols, so a new column needs
                // a matching entry in both places.
                string str = csvConvert.ToCSVString(
                    type, username, id, gateway, zone, channel, zoneChannel,
                    date, time,
                    fenceName, fenceDuration,
                    speed, lat, lng, text, notes
                );

                stream.WriteLine(str);
                // Flushing per row pushes each line to the underlying writer as soon as it is
                // built.
                stream.Flush();
            }
        }

        /**
         Takes in a notes and formats it for csv purposes
         */
        private string FormatNotesFor(IEnumerable<Note> notes)
        {
            // Missing notes give an empty Notes column rather than an error.
            if (notes == null)
                return "";

            string r = "";
            foreach (Note n in notes)
            {
                string val = n.Value;
                // Each note is made to end in one pipe, so values a and b| become a|b|; a value
                // already ending in a pipe gets no second one.
                if (!val.EndsWith("|"))
                {
                    val += "|";
                }
                r += val;
            }
            return r;
        }

        /// <summary>
        /// Builds a space-separated string from the sprites that the presentation model for obj's
        /// runtime type renders for obj.
        /// </summary>
        private string ModelRepresentationToString(object obj)
        {
            System.Type type1 = obj.GetType();
            PresentationModel model = typeMap.GetModel(type1);
            string str = "";
            var ilist = model.GetRenderInformation(obj);
            foreach (TurboVUi.ISprite s in ilist)
            {
                str += s.ToString() + " ";
            }

            //Trim that string
            if (str.Length > 0)
            {
                str = str.Substring(0, str.Length - 1);
            }

            return str;
        }

        public void WriteHeader(TextWriter stream)
        {
            // Header and rows are formatted by the same CSVConverter instance.
            string str = csvConvert.ToCSVString(strCols);
            stream.WriteLine(str);
            stream.Flush();
        }
    }
}
