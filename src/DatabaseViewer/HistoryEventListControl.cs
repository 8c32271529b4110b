/*
 * Hosts a single HistoryEventTable that fills the whole control. Column visibility, speed units
 * and checked primary keys are pass-through properties on that table. Cell focus, single click and
 * double click all go through selectCell. selectCell selects the clicked row's whole family, wraps
 * the history event held in the top-level row and raises HistoryEventSelected or
 * HistoryEventDoubleClicked. Selection queries look only at top-level rows, so sub rows never
 * count as separate selections.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using XPTable.Models;
using DBManagerLib;
using XPTable.Renderers;
using System.Drawing;
using System.Linq;
using System.Security;
using TurboVUi;

namespace DatabaseViewer
{
    /**
     * User control that shows the data list
     */
    public class HistoryEventListControl : UserControl
    {
        /// <summary>
        /// Raised for a single click or focus change on a row whose data cell holds a history
        /// event; HistoryEventDoubleClicked is the double-click counterpart.
        /// </summary>
        public event OnHistoryEventSelected HistoryEventSelected;
        public event OnHistoryEventSelected HistoryEventDoubleClicked;

        private System.ComponentModel.IContainer components = null;

        private HistoryEventTable table;

        public HistoryEventListControl()
        {
            // The table is created inside InitializeComponent, so the handlers below can only be
            // attached after it runs.
            InitializeComponent();

            this.table.CellGotFocus += new XPTable.Events.CellFocusEventHandler(table_CellGotFocus);
            this.table.CellClick += new XPTable.Events.CellMouseEventHandler(table_CellClick);
            this.table.CellDoubleClick += new XPTable.Events.CellMouseEventHandler(table_CellDoubleClick);
        }

        /// <summary>
        /// Stored on the table itself; this control keeps no copy.
        /// </summary>
        public SelvoRix.DistanceUnit SpeedUnits
        {
            get
            {
                return table.SpeedUnits;
            }
            set
            {
                table.SpeedUnits = value;
            }
        }

        void table_CellDoubleClick(object sender, XPTable.Events.CellMouseEventArgs e)
        {
            selectCell(e.Cell, true);
        }

        /// <summary>
        ///     The dbobject property for convenience - returns the only selected dbobject, or null unless exactly one is selected
        /// </summary>
        public DBObject SelectedDBObject
        {
            get
            {
                var l = GetSelectedDBObjects();
                // Two selected top-level rows give Count 2 and therefore null, the same result as
                // no selection.
                if (l != null && l.Count == 1)
                    return l[0];
                return null;
            }
        }

        /// <summary>
        /// Returns the first selected top-level TurboVuiRow in SelectedItems order, or null when
        /// there is none; sub rows are skipped because their Parent is set.
        /// </summary>
        public TurboVuiRow SelectedRow
        {
            get
            {
                //SelectedItems are the currently selected rows, most of the time it'll be one
                var l = table.SelectedItems;

                List<TurboVuiRow> ts = new List<TurboVuiRow>();

                foreach (Row r in l)
                {
                    if (r.Parent == null && r is TurboVuiRow)
                    {
                        ts.Add((TurboVuiRow)r);
                    }
                }

                if (ts.Count > 0)
                {
                    return ts[0];
                }
                return null;
            }
        }

        void table_CellGotFocus(object sender, XPTable.Events.CellFocusEventArgs e)
        {
            selectCell(e.Cell, false);
        }

        public bool VisibleDescription
        {
            get
            {
                return table.ColumnDescriptionVisible;
            }
            set
            {
                table.ColumnDescriptionVisible = value;
            }
        }

        /// <summary>
        /// Returns all checked primary keys, this is a convenience.
        /// </summary>
        public List<long> AllCheckedPrimaryKeys
        {
            get
            {
                return this.table.AllCheckedPrimaryKeys;
            }
            set
            {
                this.table.AllCheckedPrimaryKeys = value;
            }
        }

        public bool VisibleTimestamp
        {
            get
            {
                return table.ColumnTimestampVisible;
            }
            set
            {
                table.ColumnTimestampVisible = value;
            }
        }

        public bool VisibleGateway
        {
            get
            {
                return table.ColumnGatewayVisible;
            }
            set
            {
                table.ColumnGatewayVisible = value;
            }
        }

        public bool VisibleZone
        {
            get
            {
                return table.ColumnZoneVisible;
            }
            set
            {
                table.ColumnZoneVisible = value;
            }
        }

        public bool VisibleChannelZone
        {
            get
            {
                return table.ColumnChannelZoneVisible;
            }
            set
            {
                table.ColumnChannelZoneVisible = value;
            }
        }

        public bool VisibleChannel
        {
            get
            {
                return table.ColumnChannelVisible;
            }
            set
            {
                table.ColumnChannelVisible = value;
            }
        }

        public void Clear()
        {
            // Removes the table's rows; subscribers to the selection events stay attached.
            table.ClearRows();
        }

        void table_CellClick(object sender, XPTable.Events.CellMouseEventArgs e)
        {
            selectCell(e.Cell, false);
        }

        /// <summary>
        /// A click on a sub row is treated as a click on its top-level row, so the raised event and
        /// the scroll target always refer to the family's root.
        /// </summary>
        private void selectCell(Cell cell, bool isDoubleClick)
        {
            //Select the top level row together with its sub rows
            Row row = cell.Row;
            while (row.Parent != null)
            {
                row = row.Parent;
            }

            if (row.Cells.Count > 0)
            {
                // Selects from the root through its sub rows in column 0: a root at index 5 with 2
                // sub rows selects rows 5 to 7.
                table.TableModel.Selections.SelectCells(row.Index, 0, row.Index + row.SubRows.Count, 0);
                //let's get the data from this cell
                Object o = row.Cells[2].Data;
                // The third cell of the top-level row carries the history event; any other data
                // raises no event.
                if (o is HistoryEventV2)
                {
                    HistoryEventV2 hist = (HistoryEventV2)o;
                    List<Note> notes = new List<Note>();

                    // The notes list gets the cell data only when that same object is also a Note;
                    // otherwise the wrapper carries an empty list.
                    if (o is Note)
                    {
                        Note n = (Note)o;
                        notes.Add(n);
                    }

                    HistoryEventWrapper ewrst = new HistoryEventWrapper(hist, notes);

                    // Focus and single click both arrive with isDoubleClick false, so both raise
                    // HistoryEventSelected.
                    if (!isDoubleClick)
                    {
                        if (HistoryEventSelected != null)
                            HistoryEventSelected(ewrst);
                    }
                    else
                    {
                        if (HistoryEventDoubleClicked != null)
                            HistoryEventDoubleClicked(ewrst);
                    }
                }
            }

            // Scrolling to the root row happens even when no event was raised.
            int indx = row.Index;
            table.EnsureVisible(indx, 0);
        }

        public HistoryEventTable Table
        {
            get
            {
                return table;
            }
        }

        /// <summary>
        /// Returns all dbobjects that are currently selected.
        /// </summary>
        /// <returns></returns>
        public List<DBObject> GetSelectedDBObjects()
        {
            // Collects the selected top-level rows first, then keeps only TurboVuiRows and adds
            // each one's DBObject in selection order; the list is empty, not null, when nothing
            // qualifies.
            List<DBObject> objs = new List<DBObject>();
            var l = table.SelectedItems;
            List<Row> ts = new List<Row>();
            foreach (Row r in l)
            {
                if (r.Parent == null)
                {
                    ts.Add(r);
                }
            }

            foreach (Row row in ts)
            {
                if (row is TurboVuiRow)
                {
                    TurboVuiRow tvr = (TurboVuiRow)row;
                    DBObject obj = tvr.DBObject;
                    objs.Add(obj);
                }
            }

            return objs;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the table, docks it to fill the control and turns on every optional column and
        /// family row selection. Both the table and the control are sized to 804 by 405.
        /// </summary>
        private void InitializeComponent()
        {
            XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder1 = new XPTable.Models.DataSourceColumnBinder();
            XPTable.Renderers.DragDropRenderer dragDropRenderer1 = new XPTable.Renderers.DragDropRenderer();
            this.table = new HistoryEventTable();
            ((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
            this.SuspendLayout();
            //
            // table
            //
            this.table.AlternateColor1 = System.Drawing.Color.White;
            this.table.AlternateColor2 = System.Drawing.Color.AliceBlue;
            this.table.BorderColor = System.Drawing.Color.Black;
            this.table.ColumnChannelVisible = true;
            this.table.ColumnChannelZoneVisible = true;
            this.table.ColumnDescriptionVisible = true;
            this.table.ColumnCheckBoxSelectVisible = true;
            this.table.ColumnGatewayVisible = true;
            this.table.ColumnTimestampVisible = true;
            this.table.ColumnZoneVisible = true;
            this.table.DataMember = null;
            this.table.DataSourceColumnBinder = dataSourceColumnBinder1;
            this.table.DisplaySize = TableDisplaySize.LARGE;
            this.table.Dock = System.Windows.Forms.DockStyle.Fill;
            dragDropRenderer1.ForeColor = System.Drawing.Color.Red;
            this.table.DragDropRenderer = dragDropRenderer1;
            this.table.EmptyTableFont = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold);
            this.table.EnableWordWrap = true;
            this.table.FamilyRowSelect = true;
            this.table.FullRowSelect = true;
            this.table.GridLinesContrainedToData = false;
            this.table.Location = new System.Drawing.Point(0, 0);
            this.table.Name = "table";
            this.table.NoItemsText = "No Data to display";
            this.table.ShowSelectionRectangle = false;
            this.table.Size = new System.Drawing.Size(804, 405);
            this.table.SortedColumnBackColor = System.Drawing.Color.Transparent;
            this.table.TabIndex = 0;
            this.table.UnfocusedBorderColor = System.Drawing.Color.Black;
            this.table.UnfocusedSelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.table.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            //
            // HistoryEventListControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.table);
            this.Name = "HistoryEventListControl";
            this.Size = new System.Drawing.Size(804, 405);
            ((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
