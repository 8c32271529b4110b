/*
 * Builds a two-row text table beside two right-docked buttons and exposes the labels only as
 * string properties and the buttons as objects, so the owner sets the texts, attaches the click
 * handlers and enables the buttons itself. The address spans the name and status columns, 70% of
 * the table's width, with the coordinates under the time.
 */
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace GPSDisplay
{
    /// <summary>
    /// Status bar under the map for the selected subscriber: name, status and last-update time on
    /// the first line, address and coordinates on the second, and the Copy and Street View buttons
    /// at the right. The map fills in the texts and handles the buttons.
    /// </summary>
    public class GPSSubscriberStatusCtrl : UserControl
    {
        private TableLayoutPanel textTable;
        private Label lblName;
        private Label lblStatus;
        private Label lblUpdatedTime;
        private Label lblAddress;
        private Label lblLatLng;
        private KryptonButton btnCopy;
        private KryptonButton btnStreetView;

        public GPSSubscriberStatusCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Given out so the owner can handle clicks and enable it, since CreateButton leaves it
        /// disabled.
        /// </summary>
        public KryptonButton CopyButton
        {
            get { return btnCopy; }
        }

        public KryptonButton StreetViewButton
        {
            get { return btnStreetView; }
        }

        public string NameText
        {
            get { return lblName.Text; }
            set { lblName.Text = value; }
        }

        public string StatusText
        {
            get { return lblStatus.Text; }
            set { lblStatus.Text = value; }
        }

        public string UpdatedTimeText
        {
            get { return lblUpdatedTime.Text; }
            set { lblUpdatedTime.Text = value; }
        }

        public string AddressText
        {
            get { return lblAddress.Text; }
            set { lblAddress.Text = value; }
        }

        public string LatLngText
        {
            get { return lblLatLng.Text; }
            set { lblLatLng.Text = value; }
        }

        /// <summary>
        /// Long text is cut with an ellipsis rather than spilling past the cell, so each text keeps
        /// to its own cell.
        /// </summary>
        private static Label CreateLabel(string name)
        {
            Label label = new Label();
            label.Name = name;
            label.AutoEllipsis = true;
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleLeft;
            return label;
        }

        /// <summary>
        /// Every button is 100 pixels wide, docked right, and disabled until the owner enables it.
        /// </summary>
        private static KryptonButton CreateButton(string name, string text)
        {
            KryptonButton button = new KryptonButton();
            button.Name = name;
            button.Values.Text = text;
            button.Dock = DockStyle.Right;
            button.Width = 100;
            button.Enabled = false;
            return button;
        }

        /// <summary>
        /// The fill table is added before the right-docked buttons because WinForms docks the
        /// last-added control first: Street View takes the right edge, Copy sits left of it, and
        /// the table fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            textTable = new TableLayoutPanel();
            lblName = CreateLabel("lblName");
            lblStatus = CreateLabel("lblStatus");
            lblUpdatedTime = CreateLabel("lblUpdatedTime");
            lblAddress = CreateLabel("lblAddress");
            lblLatLng = CreateLabel("lblLatLng");
            btnStreetView = CreateButton("btnStreetView", "Street View");
            btnCopy = CreateButton("btnCopy", "Copy");
            SuspendLayout();
            // 
            // textTable
            // 
            textTable.ColumnCount = 3;
            textTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            textTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            textTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            textTable.RowCount = 2;
            textTable.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            textTable.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            textTable.Controls.Add(lblName, 0, 0);
            textTable.Controls.Add(lblStatus, 1, 0);
            textTable.Controls.Add(lblUpdatedTime, 2, 0);
            textTable.Controls.Add(lblAddress, 0, 1);
            textTable.SetColumnSpan(lblAddress, 2);
            textTable.Controls.Add(lblLatLng, 2, 1);
            textTable.Dock = DockStyle.Fill;
            textTable.Name = "textTable";
            lblName.Font = new Font(Font, FontStyle.Bold);
            // 
            // GPSSubscriberStatusCtrl
            // 
            Controls.Add(textTable);
            Controls.Add(btnCopy);
            Controls.Add(btnStreetView);
            Name = "GPSSubscriberStatusCtrl";
            Padding = new Padding(4);
            Size = new Size(818, 73);
            ResumeLayout(false);
        }
    }
}
