/*
 * A table row of three text cells showing one setup file's type, name and load status. Each
 * property reads or writes its cell's text directly.
 */
using XPTable.Models;
using GeoAddressStore;
using System.Drawing;

namespace SettingsEditor.UserControls
{
	class ImportAddressFileRow : Row
	{
		readonly Cell fileTypeCell = new Cell();
		readonly Cell fileNameCell = new Cell();
		readonly Cell statusCell = new Cell();

		/// <summary>
		/// The order of the Cells.Add calls sets the column positions: type, then name, then
		/// status. Each cell shows "--" until it is set.
		/// </summary>
		public ImportAddressFileRow()
		{
			Cells.Add(fileTypeCell);
			Cells.Add(fileNameCell);
			Cells.Add(statusCell);

            this.FileType = "--";
            this.FileName = "--";
            this.Status = "--";
		}

		public ImportAddressFileRow(SetupFileItem setupFile) : this()
		{
			this.FileType = setupFile.FileType;
			this.FileName = setupFile.FileName;

			// A file with IsInMongoDb false shows "Reload Required" in white on red, and its row
			// gets a new RowStyle.
			if (setupFile.IsInMongoDb)
			{
				this.Status = "Loaded";
			}
			else
			{
				this.Status = "Reload Required";
				statusCell.BackColor = Color.Red;
                statusCell.ForeColor = Color.White;
				this.RowStyle = new XPTable.Models.RowStyle();
			}
		}



		public string FileType
		{
			get { return fileTypeCell.Text; }
			set { fileTypeCell.Text = value; }
		}

		public string FileName
		{
			get { return fileNameCell.Text; }
			set { fileNameCell.Text = value; }
		}

		public string Status
		{
			get { return statusCell.Text; }
			set { statusCell.Text = value; }
		}
	}
}
