/*
 * Builds and refreshes one row of the gateway table from a GatewayStatusInfo, with one cell per
 * column. The constructor adds ten cells in a fixed order and then calls UpdateStatus. Call
 * UpdateStatus again whenever fresh status arrives: it stores the status object, rewrites each
 * cell's text, colour and check state, and passes the fixed messages through the translation
 * table. The check box properties read back from the cells rather than from the stored status, so
 * they report what the user has ticked since.
 */
namespace SelvoRix
{
    using System;
    using System.Drawing;
    using XPTable.Models;

    /// <summary>
    /// This class represents a row in the gateway view.
    /// </summary>
    public class ClientTableRow : Row
    {
        private readonly Cell checkboxCell = new Cell();
        private readonly Cell addressCell = new Cell();
        private readonly Cell gatewayNameCell = new Cell();
        private readonly Cell gatewayStatusCell = new Cell();
        private readonly Cell priSecCell = new Cell();
        private readonly Cell radioStatusCell = new Cell();
        private readonly Cell datetimeCell = new Cell();
        private readonly Cell recordAudioCell = new Cell();
        private readonly Cell playAudioCell = new Cell();
        private readonly Cell allowTextsCell = new Cell();

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientTableRow"/> class.
        /// Constructs a row in the connected gateway view.
        /// </summary>
        /// <param name="clientStatus">Status of the gateway.</param>
        public ClientTableRow(GatewayStatusInfo clientStatus)
        {
            // The order of these calls fixes each cell's column index, so it must match the column
            // order of the table; reordering them puts values under the wrong header.
            this.Cells.Add(this.checkboxCell);
            this.Cells.Add(this.addressCell);
            this.Cells.Add(this.gatewayNameCell);
            this.Cells.Add(this.gatewayStatusCell);
            this.Cells.Add(this.priSecCell);
            this.Cells.Add(this.radioStatusCell);
            this.Cells.Add(this.datetimeCell);
            this.Cells.Add(this.recordAudioCell);
            this.Cells.Add(this.playAudioCell);
            this.Cells.Add(this.allowTextsCell);

            // Filling the cells here means a new row never appears blank; a null status makes the
            // constructor throw.
            this.UpdateStatus(clientStatus);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        public bool IsSelected
        {
            get
            { return this.checkboxCell.Checked; }
            set
            { this.checkboxCell.Checked = value; }
        }

        /// <summary>
        /// Update the cells with the gateway status information.
        /// </summary>
        /// <param name="clientStatus">Status of the gateway.</param>
        public void UpdateStatus(GatewayStatusInfo clientStatus)
        {
            // A null status is rejected before any cell changes, so a failed update leaves the row
            // as it was.
            if (clientStatus == null)
                throw new Exception("clientStatus is null");

            // Colors for connection status.
            System.Drawing.Color greenColor = System.Drawing.Color.FromArgb(0, 200, 0);
            System.Drawing.Color redColor = System.Drawing.Color.FromArgb(200, 0, 0);
            System.Drawing.Color blueColor = System.Drawing.Color.FromArgb(4, 36, 255);

            // Stored first so the ClientStatus property matches the cells after this call; this is
            // the only place it is set.
            ClientStatus = clientStatus;
            this.addressCell.Text = ClientStatus.Client.Host.ToString();
            this.gatewayNameCell.Text = ClientStatus.GatewayName;

            // Joins the three version parts with dots, so parts 2, 1 and 7 give "2.1.7".
            string verString =
                "" + ClientStatus.GatewayMajVers + "." + ClientStatus.GatewayMinVers + "." + ClientStatus.GatewayBuildVers;

            // The status text comes from a run of separate checks rather than an else chain, so a
            // later match overwrites an earlier one. A reply that matches none of them leaves the
            // text from the previous update in place.
            var loginReply = ClientStatus.LoginReply;
            // Gateway status
            if (loginReply == TurboVUi.LOGIN_REPLY.LOGIN_DUPLICATE) gatewayStatusCell.Text = MultiLanguageSupportLib.TranslationTable.Translate("Duplicate license detected");
            if (loginReply == TurboVUi.LOGIN_REPLY.LOGIN_INVALID_VER)
                gatewayStatusCell.Text = MultiLanguageSupportLib.TranslationTable.Translate("Incorrect version") + " - " + verString;
            if (loginReply == TurboVUi.LOGIN_REPLY.LOGIN_INCOR_PASS) gatewayStatusCell.Text = MultiLanguageSupportLib.TranslationTable.Translate("Incorrect password");
            if (loginReply == TurboVUi.LOGIN_REPLY.LOGIN_NOT_CONNECTED) gatewayStatusCell.Text = MultiLanguageSupportLib.TranslationTable.Translate("Not Connected");
            if (loginReply == TurboVUi.LOGIN_REPLY.LOGIN_NO_RESPONSE) gatewayStatusCell.Text = MultiLanguageSupportLib.TranslationTable.Translate("No response");
            if (loginReply == TurboVUi.LOGIN_REPLY.LOGIN_SUCCESS)
            {
                // A successful login counts as primary when the client's host string equals the
                // configured Address, and as secondary otherwise; green marks primary and blue
                // marks secondary.
                if (clientStatus.Client.Host.ToString() == clientStatus.Address)
                {
                    gatewayStatusCell.ForeColor = greenColor;
                    gatewayStatusCell.Text = MultiLanguageSupportLib.TranslationTable.Translate("Connected") + " (Pri) - " + verString;
                }
                else
                {
                    gatewayStatusCell.ForeColor = blueColor;
                    gatewayStatusCell.Text = MultiLanguageSupportLib.TranslationTable.Translate("Connected") + " (Sec) - " + verString;
                }
            }
            else
            {
                // Every reply other than success is drawn red, including the ones whose text is
                // set further down.
                gatewayStatusCell.ForeColor = redColor;
            }
            // These three checks run last and override the text in this order, so an unsaved row
            // always reads Not Saved. They leave the colour alone, so a successful but unsaved row
            // stays green or blue.
            if (loginReply == TurboVUi.LOGIN_REPLY.LOGIN_TRIAL_EXPIRED) gatewayStatusCell.Text = MultiLanguageSupportLib.TranslationTable.Translate("Gateway Trial Expired");
            if (!ClientStatus.AllowToConnect) gatewayStatusCell.Text = MultiLanguageSupportLib.TranslationTable.Translate("Not enough licenses");

            if (ClientStatus.RequiresSaving) gatewayStatusCell.Text = MultiLanguageSupportLib.TranslationTable.Translate("Not Saved");

            // Primary/Secondary
            this.priSecCell.Text = clientStatus.ClientHolder.PrimarySecondary.ToString();

            // Radio status
            if (ClientStatus.IsConnected && !ClientStatus.RequiresSaving)
            {
                // Reached only for a connected gateway whose settings are saved. Appending
                // string.Empty turns the firmware version into text.
                if (ClientStatus.IsRadioConnected)
                {
                    this.radioStatusCell.Text = ClientStatus.RadioFirmwareVersion + string.Empty;
                    this.radioStatusCell.ForeColor = Color.Black;
                }
                else
                {
                    this.radioStatusCell.Text = MultiLanguageSupportLib.TranslationTable.Translate("Radio not connected");
                    this.radioStatusCell.ForeColor = System.Drawing.Color.FromArgb(200, 0, 0);

                }
                // Date time
                datetimeCell.Text = ClientStatus.GatewayTime.ToLocalTime().ToShortDateString() + "  " + ClientStatus.GatewayTime.ToLocalTime().ToLongTimeString();
            }
            else
            {
                // Otherwise both cells are emptied, so firmware or time from an earlier update is
                // not left showing.
                radioStatusCell.Text = "";
                datetimeCell.Text = "";
            }

            // Each check box is reset from the stored status on every update, which overwrites any
            // tick the user made.
            recordAudioCell.CheckState =
                (ClientStatus.AllowRecording
                ? System.Windows.Forms.CheckState.Checked
                : System.Windows.Forms.CheckState.Unchecked);

            // The play box is the inverse of VolumeMuted: checked means audio plays.
            this.playAudioCell.CheckState =
                (ClientStatus.VolumeMuted
                ? System.Windows.Forms.CheckState.Unchecked
                : System.Windows.Forms.CheckState.Checked);

            allowTextsCell.CheckState =
                (ClientStatus.AllowTexts
                ? System.Windows.Forms.CheckState.Checked
                : System.Windows.Forms.CheckState.Unchecked);
        }

        /// <summary>
        /// Gets whether the play audio box is checked
        /// </summary>
        public bool VolumeMuted
        {
            // Any state other than Checked, Indeterminate included, counts as muted.
            get { return this.playAudioCell.CheckState != System.Windows.Forms.CheckState.Checked; }
        }

        /// <summary>
        /// Gets whether the record audio box is checked.
        /// </summary>
        public bool AllowRecording
        {
            // Only a Checked box allows recording.
            get { return recordAudioCell.CheckState == System.Windows.Forms.CheckState.Checked; }
        }

        /// <summary>
        /// Like AllowRecording, this is true only when the box is Checked, and it reads the cell
        /// rather than ClientStatus.
        /// </summary>
        public bool AllowTexts
        {
            get
            {
                return allowTextsCell.CheckState == System.Windows.Forms.CheckState.Checked;
            }
        }

        /// <summary>
        /// Gets the status of the gateway in this row.
        /// </summary>
        public GatewayStatusInfo ClientStatus { get; private set; }
    }
}
