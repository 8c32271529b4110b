/*
 * Displays one stored history event as an XPTable row and places that row in the table model. The
 * constructor fills cells for a blank first column, the local time with the event's image, the
 * event itself, its gateway, channel and zone names, and zone/chan. Text events and each note
 * become sub-rows whose content spans five columns. SelectRow selects the row together with its
 * sub-rows, and InsertNote adds further note sub-rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using XPTable.Models;
using XPTable.Editors;
using XPTable.Renderers;
using DBManagerLib;
using TurboVUi;
using XPTable.Events;

namespace DatabaseViewer
{
    public class TurboVuiRow : Row
    {

        /// <summary>
        /// The stored object behind this row, exposed read-only through DBObject.
        /// </summary>
        private DBObject dbObj;

        public DBObject DBObject
        {
            get { return dbObj; }
        }
        /// <summary>
        /// Lets a cell hold the message as an object whose ToString returns the text.
        /// </summary>
        private class StringWrap
        {
            private string msg;

            public StringWrap(string msg)
            {
                this.msg = msg;
            }

            public override string ToString()
            {
                return msg;
            }
        }

        public const int SMALL_ROW_HEIGHT = 15;
        public const int BIG_ROW_HEIGHT = 30;
        public TurboVuiRow(TableModel tablemodel, DBObject obj, HistoryEventV2 evt, 
            IEnumerable<Note> notes, int rowheight, Color backColor, int insertIdx)
        {
            this.dbObj = obj;
            this.BackColor = backColor;

            // The timestamp is converted to local time before being formatted as month, day and
            // long time.
            DateTime time = obj.Timestamp.ToLocalTime();

            Cell t = new Cell(time.ToString("MMM, d") + "     " + time.ToLongTimeString(), PresentationModel.GetImageForEvent(evt));
            // Cell order sets the columns: blank, time with image, event, then the four cells
            // added after the sub-row.
            Cells.Add(new Cell());
            Cells.Add(t);
            Cells.Add(new Cell(evt));

            // Appends when the model is empty or insertIdx is past the last row. For example, with
            // 3 rows, insertIdx 3 appends and insertIdx 2 inserts before the current third row.
            if (tablemodel.Rows.Count == 0 || insertIdx > tablemodel.Rows.Count - 1)
                tablemodel.Rows.Add(this);
            else
                tablemodel.Rows.Insert(insertIdx, this);

            this.Height = rowheight;
            
            //fill in text message if necessary
            if (evt is TextHistoryEventV2)
            {
                // Text sub-row layout: two blank cells, the message cell spanning five columns
                // with 40 left padding, then three blanks, all in the parent's height and colour.
                var row = new Row();
                row.Height = rowheight;
                var textEvent = (TextHistoryEventV2)evt;
                Cell c = new Cell(new StringWrap(textEvent.text));
                c.Padding = new CellPadding(40, 0, 0, 0);
                c.ColSpan = 5;
                row.Cells.Add(new Cell(""));
                row.Cells.Add(new Cell(""));
                row.Cells.Add(c);
                for (int k = 0; k < 3; k++)
                    row.Cells.Add(new Cell(""));
                row.BackColor = BackColor;
                SubRows.Add(row);
            }

            this.Cells.Add(new Cell(evt.gatewayName));
            this.Cells.Add(new Cell(evt.channelName));
            this.Cells.Add(new Cell(evt.zoneName));
            this.Cells.Add(new Cell(evt.zone + "/" + evt.chan));
            foreach (Note n in notes)
            {
                InsertNote(n);
            }
        }

        public void SelectRow()
        {
            // Selects column 0 from this row's index through index plus sub-row count, which
            // assumes the sub-rows sit directly below it.
            TableModel.Selections.SelectCells(base.Index, 0, base.Index + this.SubRows.Count, 0);
        }

        /// <summary>
        /// Adds a note as a sub-row with the same layout as the text sub-row, using the row's
        /// current height and colour, and disables its first cell.
        /// </summary>
        public void InsertNote(Note note)
        {
            Cell c = new Cell(note);
            c.ColSpan = 5;
            Row row = new Row();
            row.Height = Height;
            row.Cells.Add(new Cell(""));
            row.Cells.Add(new Cell(""));
            row.Cells.Add(c);
            for (int k = 0; k < 3; k++)
                row.Cells.Add(new Cell(""));
            row.BackColor = BackColor;
            SubRows.Add(row);
            row.Cells[0].Enabled = false;
        }

    }

}
