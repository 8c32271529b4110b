/*
 * Provides a DataGridView row for editing one channel: a name text cell plus combo cells for
 * channel type, system mode and PTT ID, each mapped between display strings and enum values by its
 * property. Built from a GenericChannel, it sets the header to the channel number, fills the
 * cells, then marks itself loaded and runs OnCellChange. OnCellChange hides the combos while the
 * name is empty and shows PTT ID only for Direct channels. GetChannel reads the cells back into a
 * new GenericChannel.
 */
using System;
using System.Windows.Forms;

using TurboVUi;

namespace ICU.Nexedge
{
    class ChannelRow : DataGridViewRow
    {
        DataGridViewTextBoxCell nameCell;
        ExtComboBoxCell channelTypeCell;
        ExtComboBoxCell systemModeCell;
        ExtComboBoxCell pttIdCell;

        /// <summary>
        /// Keeps OnCellChange inert while the setters run during construction; visibility is
        /// applied once, after every cell has its value.
        /// </summary>
        bool hasLoaded = false;

        /// <summary>
        /// Creates the cells without adding them to Cells or setting a header, and hasLoaded stays
        /// false.
        /// </summary>
        public ChannelRow()
        {
            nameCell = new DataGridViewTextBoxCell();
            channelTypeCell = new ExtComboBoxCell();
            systemModeCell = new ExtComboBoxCell();
            pttIdCell = new ExtComboBoxCell();
        }

        public ChannelRow(GenericChannel chan)
        {
            nameCell = new DataGridViewTextBoxCell();
            channelTypeCell = new ExtComboBoxCell();
            systemModeCell = new ExtComboBoxCell();
            pttIdCell = new ExtComboBoxCell();

            Id = chan.Number;

            // The order of the Cells.Add calls fixes the cell order: name, type, mode, PTT ID.
            Cells.Add(nameCell);

            channelTypeCell.Items.Add("Repeater");
            channelTypeCell.Items.Add("Direct");
            Cells.Add(channelTypeCell);

            systemModeCell.Items.Add("Digital TDMA");
            systemModeCell.Items.Add("Analog NPSPAC");
            Cells.Add(systemModeCell);

            pttIdCell.Items.Add("Disabled");
            pttIdCell.Items.Add("ANI");
            pttIdCell.Items.Add("ANI PTT ID 1");
            pttIdCell.Items.Add("ANI PTT ID 2");
            Cells.Add(pttIdCell);

            Name = chan.Name;
            ChannelType = chan.Type;
            SystemMode = chan.SystemMode;
            PttId = chan.AnalogTransmitAniMode;

            hasLoaded = true;

            // First visibility pass; for example, a channel with an empty name shows only its name
            // cell.
            OnCellChange(null);
        }

        public void OnCellChange(DataGridViewCell cell)
        {
            if (hasLoaded)
            {
                // Reads go through ExtComboBoxCell's shadowed Value, so a hidden type cell still
                // reports its remembered selection.
                bool hasName = !String.IsNullOrEmpty((String)nameCell.Value);
                bool directSelected = (String)channelTypeCell.Value == "Direct";

                channelTypeCell.Visible = hasName;
                systemModeCell.Visible = hasName;
                // With name "CH1": Direct shows all three combos, Repeater hides PTT ID, and an
                // empty name hides all three.
                pttIdCell.Visible = hasName && directSelected;
            }
        }

        public int Id
        {
            // Throws when the header value is null or not numeric, as in a row from the
            // parameterless constructor.
            get { return int.Parse((String)HeaderCell.Value); }
            private set
            {
                HeaderCell.Value = value.ToString();
                OnCellChange(HeaderCell);
            }
        }

        public String Name
        {
            get { return (String)nameCell.Value; }
            private set
            {
                nameCell.Value = value;
                OnCellChange(nameCell);
            }
        }

        public Status_ChannelType ChannelType
        {
            get
            {
                if ((String)channelTypeCell.Value == "Repeater")
                    return Status_ChannelType.ChannelType_Repeater;
                else if ((String)channelTypeCell.Value == "Direct")
                    return Status_ChannelType.ChannelType_Direct;

                // A null or unrecognised cell value reads as Repeater; the setter applies the same
                // fallback for unknown enum values.
                return Status_ChannelType.ChannelType_Repeater;
            }
            private set
            {
                if (value == Status_ChannelType.ChannelType_Repeater)
                    channelTypeCell.Value = "Repeater";
                else if (value == Status_ChannelType.ChannelType_Direct)
                    channelTypeCell.Value = "Direct";
                else
                    channelTypeCell.Value = "Repeater";

                OnCellChange(channelTypeCell);
            }
        }

        public Status_SystemMode SystemMode
        {
            get
            {
                if ((String)systemModeCell.Value == "Digital TDMA")
                    return Status_SystemMode.SystemMode_DigitalTdma;
                else if ((String)systemModeCell.Value == "Analog NPSPAC")
                    return Status_SystemMode.SystemMode_AnalogNpspac;

                // A null or unrecognised cell value reads as Digital TDMA, matching the setter's
                // fallback.
                return Status_SystemMode.SystemMode_DigitalTdma;
            }
            private set
            {
                if (value == Status_SystemMode.SystemMode_DigitalTdma)
                    systemModeCell.Value = "Digital TDMA";
                else if (value == Status_SystemMode.SystemMode_AnalogNpspac)
                    systemModeCell.Value = "Analog NPSPAC";
                else
                    systemModeCell.Value = "Digital TDMA";

                OnCellChange(systemModeCell);
            }
        }

        public TxAniType PttId
        {
            get
            {
                if ((String)pttIdCell.Value == "Disabled")
                    return TxAniType.Disabled;
                else if ((String)pttIdCell.Value == "ANI")
                    return TxAniType.ANI;
                else if ((String)pttIdCell.Value == "ANI PTT ID 1")
                    return TxAniType.ANI_PttId1;
                else if ((String)pttIdCell.Value == "ANI PTT ID 2")
                    return TxAniType.ANI_PttId2;

                // A null or unrecognised value reads as ANI, not Disabled; only the exact text
                // "Disabled" yields Disabled.
                return TxAniType.ANI;
            }
            private set
            {
                if (value == TxAniType.Disabled)
                    pttIdCell.Value = "Disabled";
                else if (value == TxAniType.ANI)
                    pttIdCell.Value = "ANI";
                else if(value == TxAniType.ANI_PttId1)
                    pttIdCell.Value = "ANI PTT ID 1";
                else if(value == TxAniType.ANI_PttId2)
                    pttIdCell.Value = "ANI PTT ID 2";
                else
                    pttIdCell.Value = "ANI";

                OnCellChange(pttIdCell);
            }
        }

        public GenericChannel GetChannel()
        {
            // Built from the current cell values; hidden combos contribute their remembered
            // values.
            return new GenericChannel(Id, Name, ChannelType,
                SystemMode, false, PttId);
        }
    }
}
