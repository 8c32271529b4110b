using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using DBManagerLib;
using SelvoRix;
using TurboVUi;
using XPTable.Models;

namespace DatabaseViewer
{
    /// <summary>
    /// Row height of the event list: SMALL rows are 15 pixels high, LARGE rows 30.
    /// </summary>
    public enum TableDisplaySize
    {
        SMALL,
        LARGE
    }

    /// <summary>
    /// The list of archived events: a checkbox, the time with the event's icon, the description
    /// drawn from the event's presentation model, then gateway, channel, zone and zone/channel
    /// numbers. Each event is a TurboVuiRow, with its text and notes as sub-rows.
    /// </summary>
    public class HistoryEventTable : Table
    {
        private const int SPRITE_SPACING = 4;

        private readonly CheckBoxColumn checkBoxColumn = new CheckBoxColumn();
        private readonly TextColumn timestampColumn = new TextColumn();
        private readonly TextColumn descriptionColumn = new TextColumn();
        private readonly TextColumn gatewayColumn = new TextColumn();
        private readonly TextColumn channelColumn = new TextColumn();
        private readonly TextColumn zoneColumn = new TextColumn();
        private readonly TextColumn channelZoneColumn = new TextColumn();
        private readonly TypeModelMap models = new TypeModelMap();
        private TableDisplaySize displaySize = TableDisplaySize.LARGE;
        private DistanceUnit speedUnits = DistanceUnit.Mile;

        public HistoryEventTable()
        {
            checkBoxColumn.Width = 22;
            checkBoxColumn.DrawText = false;
            SetUpColumn(timestampColumn, "Time", 150);
            SetUpColumn(descriptionColumn, "Description", 420);
            SetUpColumn(gatewayColumn, "Gateway", 100);
            SetUpColumn(channelColumn, "Channel", 90);
            SetUpColumn(zoneColumn, "Zone", 90);
            SetUpColumn(channelZoneColumn, "Zn / Ch", 60);
            checkBoxColumn.Sortable = false;
            ColumnModel.Columns.AddRange(new Column[] { checkBoxColumn, timestampColumn, descriptionColumn,
                gatewayColumn, channelColumn, zoneColumn, channelZoneColumn });
            TableModel.RowHeight = RowHeight;
        }

        /// <summary>
        /// Rows keep the time order they were added in, so headers do not sort, and a double-click
        /// (which plays a recording) does not edit.
        /// </summary>
        private static void SetUpColumn(TextColumn column, string text, int width)
        {
            column.Text = text;
            column.Width = width;
            column.Editable = false;
            column.Sortable = false;
        }

        public bool ColumnCheckBoxSelectVisible
        {
            get { return checkBoxColumn.Visible; }
            set { checkBoxColumn.Visible = value; }
        }

        public bool ColumnTimestampVisible
        {
            get { return timestampColumn.Visible; }
            set { timestampColumn.Visible = value; }
        }

        public bool ColumnDescriptionVisible
        {
            get { return descriptionColumn.Visible; }
            set { descriptionColumn.Visible = value; }
        }

        public bool ColumnGatewayVisible
        {
            get { return gatewayColumn.Visible; }
            set { gatewayColumn.Visible = value; }
        }

        public bool ColumnChannelVisible
        {
            get { return channelColumn.Visible; }
            set { channelColumn.Visible = value; }
        }

        public bool ColumnZoneVisible
        {
            get { return zoneColumn.Visible; }
            set { zoneColumn.Visible = value; }
        }

        public bool ColumnChannelZoneVisible
        {
            get { return channelZoneColumn.Visible; }
            set { channelZoneColumn.Visible = value; }
        }

        /// <summary>
        /// Changing the size sets the height of every row shown, sub-rows included, and of rows
        /// added later.
        /// </summary>
        public TableDisplaySize DisplaySize
        {
            get
            {
                return displaySize;
            }
            set
            {
                displaySize = value;
                TableModel.RowHeight = RowHeight;
                foreach (Row row in TableModel.Rows)
                {
                    row.Height = RowHeight;
                    foreach (Row subRow in row.SubRows)
                    {
                        subRow.Height = RowHeight;
                    }
                }
            }
        }

        private int RowHeight
        {
            get { return displaySize == TableDisplaySize.SMALL ? TurboVuiRow.SMALL_ROW_HEIGHT : TurboVuiRow.BIG_ROW_HEIGHT; }
        }

        /// <summary>
        /// The unit GPS speeds are shown in.
        /// </summary>
        public DistanceUnit SpeedUnits
        {
            get
            {
                return speedUnits;
            }
            set
            {
                speedUnits = value;
                ISpeedDisplay speedDisplay = models.GetModel(typeof(GPSHistoryEventV2)) as ISpeedDisplay;
                if (speedDisplay != null)
                {
                    speedDisplay.SpeedConverter = DistanceConvertUtil.GetConvertFor(value);
                }
                Invalidate();
            }
        }

        /// <summary>
        /// The archive keys (DBObject.RowID) of the events whose checkbox is ticked. Setting it
        /// ticks exactly the events whose keys are in the list.
        /// </summary>
        public List<long> AllCheckedPrimaryKeys
        {
            get
            {
                List<long> keys = new List<long>();
                foreach (Row row in TableModel.Rows)
                {
                    TurboVuiRow eventRow = row as TurboVuiRow;
                    if (eventRow != null && eventRow.Cells[0].Checked && eventRow.DBObject.RowID.HasValue)
                    {
                        keys.Add(eventRow.DBObject.RowID.Value);
                    }
                }
                return keys;
            }
            set
            {
                foreach (Row row in TableModel.Rows)
                {
                    TurboVuiRow eventRow = row as TurboVuiRow;
                    if (eventRow != null)
                    {
                        long? key = eventRow.DBObject.RowID;
                        eventRow.Cells[0].Checked = value != null && key.HasValue && value.Contains(key.Value);
                    }
                }
            }
        }

        public void ClearRows()
        {
            TableModel.Rows.Clear();
        }

        /// <summary>
        /// Removes the rows and the selection.
        /// </summary>
        public void ClearAllData()
        {
            TableModel.Selections.Clear();
            ClearRows();
        }

        /// <summary>
        /// Adds a row for a stored event at the end; events alternate between the two row colours,
        /// and an event's sub-rows take its colour.
        /// </summary>
        public void AddEvent(DBObject obj, HistoryEventV2 evt, List<Note> notes)
        {
            Color backColor = TableModel.Rows.Count % 2 == 0 ? AlternateColor1 : AlternateColor2;
            new TurboVuiRow(TableModel, obj, evt, notes ?? new List<Note>(), RowHeight, backColor, TableModel.Rows.Count);
        }

        /// <summary>
        /// Adds a row for an event that is not in an archive; it has no key, so it is never among
        /// the checked keys.
        /// </summary>
        public void AddEvent(HistoryEventV2 evt, List<Note> notes)
        {
            AddEvent(new DBObject(evt.timestamp, evt, null, null), evt, notes);
        }

        /// <summary>
        /// Events and notes are drawn as their model's sprites, left to right; other cells as text.
        /// </summary>
        protected override void PaintCell(Graphics g, Cell cell, Column column, Rectangle bounds, Color foreColor)
        {
            object data = cell.Data;
            if (!(data is HistoryEventV2) && !(data is Note))
            {
                base.PaintCell(g, cell, column, bounds, foreColor);
                return;
            }

            GraphicsState state = g.Save();
            g.SetClip(bounds, CombineMode.Intersect);
            int x = bounds.X + cell.Padding.Left + 2;
            foreach (ISprite sprite in models.GetModel(data.GetType()).GetRenderInformation(data))
            {
                if (sprite == null)
                {
                    continue;
                }
                sprite.Draw(g, Font, foreColor, x, bounds.Y, bounds.Height);
                x += sprite.Measure(g, Font) + SPRITE_SPACING;
            }
            g.Restore(state);
        }
    }
}
