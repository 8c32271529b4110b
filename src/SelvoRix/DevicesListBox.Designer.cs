using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TurboVUi;
using XPTable.Editors;
using XPTable.Models;

namespace SelvoRix
{
	partial class DevicesListBox
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		#region Component_Designer_generation
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevicesListBox));
			XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder1 = new XPTable.Models.DataSourceColumnBinder();
			XPTable.Renderers.DragDropRenderer dragDropRenderer1 = new XPTable.Renderers.DragDropRenderer();
			XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder2 = new XPTable.Models.DataSourceColumnBinder();
			XPTable.Renderers.DragDropRenderer dragDropRenderer2 = new XPTable.Renderers.DragDropRenderer();
			this.columnModel = new XPTable.Models.ColumnModel();
			this.checkboxColumn = new XPTable.Models.CheckBoxColumn();
			this.addressColumn = new XPTable.Models.TextColumn();
			this.gatewayNameColumn = new XPTable.Models.TextColumn();
			this.gatewayStatusColumn = new XPTable.Models.TextColumn();
			this.priSecColumn = new XPTable.Models.TextColumn();
			this.radioStatusColumn = new XPTable.Models.TextColumn();
			this.datetimeColumn = new XPTable.Models.TextColumn();
			this.recordAudioColumn = new XPTable.Models.CheckBoxColumn();
			this.playAudioColumn = new XPTable.Models.CheckBoxColumn();
			this.textColumn = new XPTable.Models.CheckBoxColumn();
			this.tableModel = new XPTable.Models.TableModel();
			this.radioTable = new XPTable.Models.Table();
			this.checkBoxColumn1 = new XPTable.Models.CheckBoxColumn();
			this.textMsgColumn = new XPTable.Models.CheckBoxColumn();
			this.textColumn1 = new XPTable.Models.TextColumn();
			this.textColumn2 = new XPTable.Models.TextColumn();
			this.textColumn3 = new XPTable.Models.TextColumn();
			this.textColumn4 = new XPTable.Models.TextColumn();
			this.table1 = new XPTable.Models.Table();
			this.updateTableTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.radioTable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.table1)).BeginInit();
			this.SuspendLayout();
			// 
			// columnModel
			// 
			this.columnModel.Columns.AddRange(new XPTable.Models.Column[] {
            this.checkboxColumn,
            this.addressColumn,
            this.gatewayNameColumn,
            this.gatewayStatusColumn,
            this.priSecColumn,
            this.radioStatusColumn,
            this.datetimeColumn,
            this.recordAudioColumn,
            this.playAudioColumn,
            this.textColumn});
			// 
			// checkboxColumn
			// 
			this.checkboxColumn.IsTextTrimmed = false;
			this.checkboxColumn.Width = 30;
			// 
			// addressColumn
			// 
			this.addressColumn.Editable = false;
			this.addressColumn.IsTextTrimmed = false;
			this.addressColumn.Text = "Address";
			this.addressColumn.Width = 120;
			// 
			// gatewayNameColumn
			// 
			this.gatewayNameColumn.Editable = false;
			this.gatewayNameColumn.IsTextTrimmed = false;
			this.gatewayNameColumn.Text = "Name";
			this.gatewayNameColumn.Width = 120;
			// 
			// gatewayStatusColumn
			// 
			this.gatewayStatusColumn.Editable = false;
			this.gatewayStatusColumn.IsTextTrimmed = false;
			this.gatewayStatusColumn.Text = "Gateway Status";
			this.gatewayStatusColumn.Width = 160;
			// 
			// priSecColumn
			// 
			this.priSecColumn.IsTextTrimmed = false;
			this.priSecColumn.Text = "Pri / Sec";
			// 
			// radioStatusColumn
			// 
			this.radioStatusColumn.Editable = false;
			this.radioStatusColumn.IsTextTrimmed = false;
			this.radioStatusColumn.Text = "Radio Version";
			this.radioStatusColumn.Width = 120;
			// 
			// datetimeColumn
			// 
			this.datetimeColumn.Editable = false;
			this.datetimeColumn.IsTextTrimmed = false;
			this.datetimeColumn.Text = "Date Time";
			this.datetimeColumn.Width = 140;
			// 
			// recordAudioColumn
			// 
			this.recordAudioColumn.Image = ((System.Drawing.Image)(resources.GetObject("recordAudioColumn.Image")));
			this.recordAudioColumn.IsTextTrimmed = false;
			this.recordAudioColumn.Resizable = false;
			this.recordAudioColumn.Selectable = false;
			this.recordAudioColumn.Sortable = false;
			this.recordAudioColumn.ToolTipText = "Record audio to disk";
			this.recordAudioColumn.Width = 25;
			// 
			// playAudioColumn
			// 
			this.playAudioColumn.DrawText = false;
			this.playAudioColumn.Image = ((System.Drawing.Image)(resources.GetObject("playAudioColumn.Image")));
			this.playAudioColumn.IsTextTrimmed = false;
			this.playAudioColumn.Resizable = false;
			this.playAudioColumn.Selectable = false;
			this.playAudioColumn.Sortable = false;
			this.playAudioColumn.ToolTipText = "Play / Mute audio";
			this.playAudioColumn.Width = 25;
			// 
			// textColumn
			// 
			this.textColumn.Image = ((System.Drawing.Image)(resources.GetObject("textColumn.Image")));
			this.textColumn.IsTextTrimmed = false;
			this.textColumn.Resizable = false;
			this.textColumn.Selectable = false;
			this.textColumn.Sortable = false;
			this.textColumn.Width = 25;
			// 
			// radioTable
			// 
			this.radioTable.BorderColor = System.Drawing.Color.Black;
			this.radioTable.ColumnModel = this.columnModel;
			this.radioTable.DataMember = null;
			this.radioTable.DataSourceColumnBinder = dataSourceColumnBinder1;
			dragDropRenderer1.ForeColor = System.Drawing.Color.Red;
			this.radioTable.DragDropRenderer = dragDropRenderer1;
			this.radioTable.GridLinesContrainedToData = false;
			this.radioTable.Location = new System.Drawing.Point(0, 0);
			this.radioTable.Name = "radioTable";
			this.radioTable.ShowHScroll = true;
			this.radioTable.Size = new System.Drawing.Size(264, 128);
			this.radioTable.TabIndex = 0;
			this.radioTable.TableModel = this.tableModel;
			this.radioTable.UnfocusedBorderColor = System.Drawing.Color.Black;
			// 
			// checkBoxColumn1
			// 
			this.checkBoxColumn1.IsTextTrimmed = false;
			// 
			// textMsgColumn
			// 
			this.textMsgColumn.IsTextTrimmed = false;
			// 
			// textColumn1
			// 
			this.textColumn1.IsTextTrimmed = false;
			this.textColumn1.Text = "";
			this.textColumn1.Width = 125;
			// 
			// textColumn2
			// 
			this.textColumn2.IsTextTrimmed = false;
			// 
			// textColumn3
			// 
			this.textColumn3.IsTextTrimmed = false;
			// 
			// textColumn4
			// 
			this.textColumn4.IsTextTrimmed = false;
			// 
			// table1
			// 
			this.table1.BorderColor = System.Drawing.Color.Black;
			this.table1.ColumnModel = this.columnModel;
			this.table1.DataMember = null;
			this.table1.DataSourceColumnBinder = dataSourceColumnBinder2;
			this.table1.Dock = System.Windows.Forms.DockStyle.Fill;
			dragDropRenderer2.ForeColor = System.Drawing.Color.Red;
			this.table1.DragDropRenderer = dragDropRenderer2;
			this.table1.EnableHeaderContextMenu = false;
			this.table1.FullRowSelect = true;
			this.table1.GridLines = XPTable.Models.GridLines.Columns;
			this.table1.GridLinesContrainedToData = false;
			this.table1.GridLineStyle = XPTable.Models.GridLineStyle.Dot;
			this.table1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.table1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.table1.Location = new System.Drawing.Point(0, 0);
			this.table1.MinimumSize = new System.Drawing.Size(0, 50);
			this.table1.Name = "table1";
			this.table1.NoItemsText = "";
			this.table1.ShowHScroll = true;
			this.table1.Size = new System.Drawing.Size(779, 282);
			this.table1.SortedColumnBackColor = System.Drawing.Color.Transparent;
			this.table1.TabIndex = 4;
			this.table1.TableModel = this.tableModel;
			this.table1.Text = "table1";
			this.table1.UnfocusedBorderColor = System.Drawing.Color.Black;
			// 
			// updateTableTimer
			// 
			this.updateTableTimer.Interval = 2000;
			this.updateTableTimer.Tick += new System.EventHandler(this.updateTableTimer_Tick);
			// 
			// DevicesListBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.table1);
			this.Controls.Add(this.radioTable);
			this.Name = "DevicesListBox";
			this.Size = new System.Drawing.Size(779, 282);
			((System.ComponentModel.ISupportInitialize)(this.radioTable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.table1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private XPTable.Models.ColumnModel columnModel;
		private TableModel tableModel;
		private CheckBoxColumn checkBoxColumn1;
		private XPTable.Models.Table radioTable;
		private TextColumn addressColumn;
		private TextColumn gatewayNameColumn;
		private TextColumn gatewayStatusColumn;
		private TextColumn radioStatusColumn;
		private CheckBoxColumn recordAudioColumn;
		private CheckBoxColumn playAudioColumn;
		private CheckBoxColumn textMsgColumn;
		private CheckBoxColumn checkboxColumn;
		private TextColumn textColumn1;
		private TextColumn textColumn2;
		private TextColumn textColumn3;
		private TextColumn textColumn4;
		private XPTable.Models.Table table1;
		private TextColumn datetimeColumn;
		private CheckBoxColumn textColumn;
		private System.Windows.Forms.Timer updateTableTimer;
		private TextColumn priSecColumn;

	}
}
