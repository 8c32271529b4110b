using System.ComponentModel;
using System.Windows.Forms;

namespace SettingsEditor.UserControls
{
    partial class SubscriberListSettingsControl
    {

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.userAvailTimeout = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonGroupBox2 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.showRemoteDisable = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.showCallAlert = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.showRemoteEnable = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.showRadioCheck = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.showPTT = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.showRemoteMon = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.showOnMap = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.showGpsTrigger = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.showGPSUpdate = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chkShowAllGroup = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.pttActionGrp = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.pttAction = new SettingsEditor.UserControls.ActionSelectionComboBox();
            this.customPTTAction = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.defaultPTTAction = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.radioCheckActionGrp = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.radioCheckAction = new SettingsEditor.UserControls.ActionSelectionComboBox();
            this.customRadioCheckAction = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.defaultRadioCheckAction = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.gpsUpdateGroup = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.gpsUpdateAction = new SettingsEditor.UserControls.ActionSelectionComboBox();
            this.customGpsUpdateAction = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.defaultGpsUpdateAction = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.kryptonGroupBox3 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox2.Panel)).BeginInit();
            this.kryptonGroupBox2.Panel.SuspendLayout();
            this.kryptonGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pttActionGrp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pttActionGrp.Panel)).BeginInit();
            this.pttActionGrp.Panel.SuspendLayout();
            this.pttActionGrp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pttAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioCheckActionGrp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioCheckActionGrp.Panel)).BeginInit();
            this.radioCheckActionGrp.Panel.SuspendLayout();
            this.radioCheckActionGrp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioCheckAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpsUpdateGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpsUpdateGroup.Panel)).BeginInit();
            this.gpsUpdateGroup.Panel.SuspendLayout();
            this.gpsUpdateGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gpsUpdateAction)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox3.Panel)).BeginInit();
            this.kryptonGroupBox3.Panel.SuspendLayout();
            this.kryptonGroupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // userAvailTimeout
            // 
            this.userAvailTimeout.AlwaysActive = false;
            this.userAvailTimeout.Location = new System.Drawing.Point(25, 99);
            this.userAvailTimeout.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.userAvailTimeout.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.userAvailTimeout.Name = "userAvailTimeout";
            this.userAvailTimeout.Size = new System.Drawing.Size(77, 24);
            this.userAvailTimeout.StateActive.Border.Color1 = System.Drawing.Color.Gray;
            this.userAvailTimeout.StateActive.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.userAvailTimeout.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.userAvailTimeout.StateCommon.Border.Rounding = 3;
            this.userAvailTimeout.TabIndex = 1;
            this.userAvailTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.userAvailTimeout.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new System.Drawing.Point(108, 101);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(54, 20);
            this.kryptonLabel2.StateCommon.Image.Transparency = -1F;
            this.kryptonLabel2.StateDisabled.Image.Transparency = -1F;
            this.kryptonLabel2.StateNormal.Image.Transparency = -1F;
            this.kryptonLabel2.TabIndex = 0;
            this.kryptonLabel2.Values.Text = "minutes";
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(16, 64);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(246, 20);
            this.kryptonLabel1.StateCommon.Image.Transparency = -1F;
            this.kryptonLabel1.StateDisabled.Image.Transparency = -1F;
            this.kryptonLabel1.StateNormal.Image.Transparency = -1F;
            this.kryptonLabel1.TabIndex = 0;
            this.kryptonLabel1.Values.Text = "Make subscribers unavailable if inactive for:";
            // 
            // kryptonGroupBox2
            // 
            this.kryptonGroupBox2.Location = new System.Drawing.Point(3, 179);
            this.kryptonGroupBox2.Name = "kryptonGroupBox2";
            // 
            // kryptonGroupBox2.Panel
            // 
            this.kryptonGroupBox2.Panel.Controls.Add(this.showRemoteDisable);
            this.kryptonGroupBox2.Panel.Controls.Add(this.showCallAlert);
            this.kryptonGroupBox2.Panel.Controls.Add(this.showRemoteEnable);
            this.kryptonGroupBox2.Panel.Controls.Add(this.showRadioCheck);
            this.kryptonGroupBox2.Panel.Controls.Add(this.showPTT);
            this.kryptonGroupBox2.Panel.Controls.Add(this.showRemoteMon);
            this.kryptonGroupBox2.Panel.Controls.Add(this.showOnMap);
            this.kryptonGroupBox2.Panel.Controls.Add(this.showGpsTrigger);
            this.kryptonGroupBox2.Panel.Controls.Add(this.showGPSUpdate);
            this.kryptonGroupBox2.Size = new System.Drawing.Size(299, 178);
            this.kryptonGroupBox2.StateCommon.Content.Image.Transparency = -1F;
            this.kryptonGroupBox2.TabIndex = 10;
            this.kryptonGroupBox2.Values.Heading = "Show Features";
            // 
            // showRemoteDisable
            // 
            this.showRemoteDisable.Location = new System.Drawing.Point(134, 44);
            this.showRemoteDisable.Name = "showRemoteDisable";
            this.showRemoteDisable.OverrideFocus.Image.Transparency = -1F;
            this.showRemoteDisable.Size = new System.Drawing.Size(109, 20);
            this.showRemoteDisable.StateCommon.Image.Transparency = -1F;
            this.showRemoteDisable.StateDisabled.Image.Transparency = -1F;
            this.showRemoteDisable.StateNormal.Image.Transparency = -1F;
            this.showRemoteDisable.TabIndex = 0;
            this.showRemoteDisable.Values.Text = "Remote Disable";
            this.showRemoteDisable.CheckedChanged += new System.EventHandler(this.UpdateUI);
            // 
            // showCallAlert
            // 
            this.showCallAlert.Location = new System.Drawing.Point(16, 44);
            this.showCallAlert.Name = "showCallAlert";
            this.showCallAlert.OverrideFocus.Image.Transparency = -1F;
            this.showCallAlert.Size = new System.Drawing.Size(73, 20);
            this.showCallAlert.StateCommon.Image.Transparency = -1F;
            this.showCallAlert.StateDisabled.Image.Transparency = -1F;
            this.showCallAlert.StateNormal.Image.Transparency = -1F;
            this.showCallAlert.TabIndex = 0;
            this.showCallAlert.Values.Text = "Call Alert";
            this.showCallAlert.CheckedChanged += new System.EventHandler(this.UpdateUI);
            // 
            // showRemoteEnable
            // 
            this.showRemoteEnable.Location = new System.Drawing.Point(134, 18);
            this.showRemoteEnable.Name = "showRemoteEnable";
            this.showRemoteEnable.OverrideFocus.Image.Transparency = -1F;
            this.showRemoteEnable.Size = new System.Drawing.Size(106, 20);
            this.showRemoteEnable.StateCommon.Image.Transparency = -1F;
            this.showRemoteEnable.StateDisabled.Image.Transparency = -1F;
            this.showRemoteEnable.StateNormal.Image.Transparency = -1F;
            this.showRemoteEnable.TabIndex = 0;
            this.showRemoteEnable.Values.Text = "Remote Enable";
            this.showRemoteEnable.CheckedChanged += new System.EventHandler(this.UpdateUI);
            // 
            // showRadioCheck
            // 
            this.showRadioCheck.Location = new System.Drawing.Point(16, 18);
            this.showRadioCheck.Name = "showRadioCheck";
            this.showRadioCheck.OverrideFocus.Image.Transparency = -1F;
            this.showRadioCheck.Size = new System.Drawing.Size(91, 20);
            this.showRadioCheck.StateCommon.Image.Transparency = -1F;
            this.showRadioCheck.StateDisabled.Image.Transparency = -1F;
            this.showRadioCheck.StateNormal.Image.Transparency = -1F;
            this.showRadioCheck.TabIndex = 0;
            this.showRadioCheck.Values.Text = "Radio Check";
            this.showRadioCheck.CheckedChanged += new System.EventHandler(this.UpdateUI);
            // 
            // showPTT
            // 
            this.showPTT.Location = new System.Drawing.Point(134, 96);
            this.showPTT.Name = "showPTT";
            this.showPTT.OverrideFocus.Image.Transparency = -1F;
            this.showPTT.Size = new System.Drawing.Size(43, 20);
            this.showPTT.StateCommon.Image.Transparency = -1F;
            this.showPTT.StateDisabled.Image.Transparency = -1F;
            this.showPTT.StateNormal.Image.Transparency = -1F;
            this.showPTT.TabIndex = 0;
            this.showPTT.Values.Text = "PTT";
            this.showPTT.CheckedChanged += new System.EventHandler(this.UpdateUI);
            // 
            // showRemoteMon
            // 
            this.showRemoteMon.Location = new System.Drawing.Point(134, 70);
            this.showRemoteMon.Name = "showRemoteMon";
            this.showRemoteMon.OverrideFocus.Image.Transparency = -1F;
            this.showRemoteMon.Size = new System.Drawing.Size(113, 20);
            this.showRemoteMon.StateCommon.Image.Transparency = -1F;
            this.showRemoteMon.StateDisabled.Image.Transparency = -1F;
            this.showRemoteMon.StateNormal.Image.Transparency = -1F;
            this.showRemoteMon.TabIndex = 0;
            this.showRemoteMon.Values.Text = "Remote Monitor";
            this.showRemoteMon.CheckedChanged += new System.EventHandler(this.UpdateUI);
            // 
            // showOnMap
            // 
            this.showOnMap.Location = new System.Drawing.Point(16, 70);
            this.showOnMap.Name = "showOnMap";
            this.showOnMap.OverrideFocus.Image.Transparency = -1F;
            this.showOnMap.Size = new System.Drawing.Size(98, 20);
            this.showOnMap.StateCommon.Image.Transparency = -1F;
            this.showOnMap.StateDisabled.Image.Transparency = -1F;
            this.showOnMap.StateNormal.Image.Transparency = -1F;
            this.showOnMap.TabIndex = 0;
            this.showOnMap.Values.Text = "Show on map";
            this.showOnMap.CheckedChanged += new System.EventHandler(this.UpdateUI);
            // 
            // showGpsTrigger
            // 
            this.showGpsTrigger.Location = new System.Drawing.Point(17, 122);
            this.showGpsTrigger.Name = "showGpsTrigger";
            this.showGpsTrigger.OverrideFocus.Image.Transparency = -1F;
            this.showGpsTrigger.Size = new System.Drawing.Size(88, 20);
            this.showGpsTrigger.StateCommon.Image.Transparency = -1F;
            this.showGpsTrigger.StateDisabled.Image.Transparency = -1F;
            this.showGpsTrigger.StateNormal.Image.Transparency = -1F;
            this.showGpsTrigger.TabIndex = 0;
            this.showGpsTrigger.Values.Text = "GPS Trigger";
            this.showGpsTrigger.CheckedChanged += new System.EventHandler(this.UpdateUI);
            // 
            // showGPSUpdate
            // 
            this.showGPSUpdate.Location = new System.Drawing.Point(17, 96);
            this.showGPSUpdate.Name = "showGPSUpdate";
            this.showGPSUpdate.OverrideFocus.Image.Transparency = -1F;
            this.showGPSUpdate.Size = new System.Drawing.Size(89, 20);
            this.showGPSUpdate.StateCommon.Image.Transparency = -1F;
            this.showGPSUpdate.StateDisabled.Image.Transparency = -1F;
            this.showGPSUpdate.StateNormal.Image.Transparency = -1F;
            this.showGPSUpdate.TabIndex = 0;
            this.showGPSUpdate.Values.Text = "GPS Update";
            this.showGPSUpdate.CheckedChanged += new System.EventHandler(this.UpdateUI);
            // 
            // chkShowAllGroup
            // 
            this.chkShowAllGroup.Location = new System.Drawing.Point(19, 29);
            this.chkShowAllGroup.Name = "chkShowAllGroup";
            this.chkShowAllGroup.OverrideFocus.Image.Transparency = -1F;
            this.chkShowAllGroup.Size = new System.Drawing.Size(176, 20);
            this.chkShowAllGroup.StateCommon.Image.Transparency = -1F;
            this.chkShowAllGroup.StateDisabled.Image.Transparency = -1F;
            this.chkShowAllGroup.StateNormal.Image.Transparency = -1F;
            this.chkShowAllGroup.TabIndex = 11;
            this.chkShowAllGroup.Values.Text = "Show \"All\" subscriber group";
            // 
            // pttActionGrp
            // 
            this.pttActionGrp.Location = new System.Drawing.Point(3, 363);
            this.pttActionGrp.Name = "pttActionGrp";
            // 
            // pttActionGrp.Panel
            // 
            this.pttActionGrp.Panel.Controls.Add(this.pttAction);
            this.pttActionGrp.Panel.Controls.Add(this.customPTTAction);
            this.pttActionGrp.Panel.Controls.Add(this.defaultPTTAction);
            this.pttActionGrp.Size = new System.Drawing.Size(299, 133);
            this.pttActionGrp.StateCommon.Content.Image.Transparency = -1F;
            this.pttActionGrp.TabIndex = 10;
            this.pttActionGrp.Values.Heading = "PTT Action";
            // 
            // pttAction
            // 
            this.pttAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pttAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pttAction.DropDownWidth = 240;
            this.pttAction.Location = new System.Drawing.Point(38, 73);
            this.pttAction.Name = "pttAction";
            this.pttAction.SelectedAction = 0U;
            this.pttAction.Size = new System.Drawing.Size(240, 21);
            this.pttAction.StateCommon.Item.Content.Image.Transparency = -1F;
            this.pttAction.StateDisabled.Item.Content.Image.Transparency = -1F;
            this.pttAction.StateNormal.Item.Content.Image.Transparency = -1F;
            this.pttAction.StateTracking.Item.Content.Image.Transparency = -1F;
            this.pttAction.TabIndex = 1;
            // 
            // customPTTAction
            // 
            this.customPTTAction.Location = new System.Drawing.Point(17, 44);
            this.customPTTAction.Name = "customPTTAction";
            this.customPTTAction.OverrideFocus.Image.Transparency = -1F;
            this.customPTTAction.Size = new System.Drawing.Size(103, 20);
            this.customPTTAction.StateCommon.Image.Transparency = -1F;
            this.customPTTAction.StateDisabled.Image.Transparency = -1F;
            this.customPTTAction.StateNormal.Image.Transparency = -1F;
            this.customPTTAction.TabIndex = 0;
            this.customPTTAction.Values.Text = "Custom Action";
            this.customPTTAction.CheckedChanged += new System.EventHandler(this.UpdateUI);
            // 
            // defaultPTTAction
            // 
            this.defaultPTTAction.Checked = true;
            this.defaultPTTAction.Location = new System.Drawing.Point(17, 18);
            this.defaultPTTAction.Name = "defaultPTTAction";
            this.defaultPTTAction.OverrideFocus.Image.Transparency = -1F;
            this.defaultPTTAction.Size = new System.Drawing.Size(62, 20);
            this.defaultPTTAction.StateCommon.Image.Transparency = -1F;
            this.defaultPTTAction.StateDisabled.Image.Transparency = -1F;
            this.defaultPTTAction.StateNormal.Image.Transparency = -1F;
            this.defaultPTTAction.TabIndex = 0;
            this.defaultPTTAction.Values.Text = "Default";
            this.defaultPTTAction.CheckedChanged += new System.EventHandler(this.UpdateUI);
            // 
            // radioCheckActionGrp
            // 
            this.radioCheckActionGrp.Location = new System.Drawing.Point(3, 502);
            this.radioCheckActionGrp.Name = "radioCheckActionGrp";
            // 
            // radioCheckActionGrp.Panel
            // 
            this.radioCheckActionGrp.Panel.Controls.Add(this.radioCheckAction);
            this.radioCheckActionGrp.Panel.Controls.Add(this.customRadioCheckAction);
            this.radioCheckActionGrp.Panel.Controls.Add(this.defaultRadioCheckAction);
            this.radioCheckActionGrp.Size = new System.Drawing.Size(299, 133);
            this.radioCheckActionGrp.StateCommon.Content.Image.Transparency = -1F;
            this.radioCheckActionGrp.TabIndex = 10;
            this.radioCheckActionGrp.Values.Heading = "Radio Check Action";
            // 
            // radioCheckAction
            // 
            this.radioCheckAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioCheckAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.radioCheckAction.DropDownWidth = 240;
            this.radioCheckAction.Location = new System.Drawing.Point(38, 73);
            this.radioCheckAction.Name = "radioCheckAction";
            this.radioCheckAction.SelectedAction = 0U;
            this.radioCheckAction.Size = new System.Drawing.Size(240, 21);
            this.radioCheckAction.StateCommon.Item.Content.Image.Transparency = -1F;
            this.radioCheckAction.StateDisabled.Item.Content.Image.Transparency = -1F;
            this.radioCheckAction.StateNormal.Item.Content.Image.Transparency = -1F;
            this.radioCheckAction.StateTracking.Item.Content.Image.Transparency = -1F;
            this.radioCheckAction.TabIndex = 1;
            // 
            // customRadioCheckAction
            // 
            this.customRadioCheckAction.Location = new System.Drawing.Point(17, 44);
            this.customRadioCheckAction.Name = "customRadioCheckAction";
            this.customRadioCheckAction.OverrideFocus.Image.Transparency = -1F;
            this.customRadioCheckAction.Size = new System.Drawing.Size(103, 20);
            this.customRadioCheckAction.StateCommon.Image.Transparency = -1F;
            this.customRadioCheckAction.StateDisabled.Image.Transparency = -1F;
            this.customRadioCheckAction.StateNormal.Image.Transparency = -1F;
            this.customRadioCheckAction.TabIndex = 0;
            this.customRadioCheckAction.Values.Text = "Custom Action";
            this.customRadioCheckAction.CheckedChanged += new System.EventHandler(this.UpdateUI);
            // 
            // defaultRadioCheckAction
            // 
            this.defaultRadioCheckAction.Checked = true;
            this.defaultRadioCheckAction.Location = new System.Drawing.Point(17, 18);
            this.defaultRadioCheckAction.Name = "defaultRadioCheckAction";
            this.defaultRadioCheckAction.OverrideFocus.Image.Transparency = -1F;
            this.defaultRadioCheckAction.Size = new System.Drawing.Size(62, 20);
            this.defaultRadioCheckAction.StateCommon.Image.Transparency = -1F;
            this.defaultRadioCheckAction.StateDisabled.Image.Transparency = -1F;
            this.defaultRadioCheckAction.StateNormal.Image.Transparency = -1F;
            this.defaultRadioCheckAction.TabIndex = 0;
            this.defaultRadioCheckAction.Values.Text = "Default";
            this.defaultRadioCheckAction.CheckedChanged += new System.EventHandler(this.UpdateUI);
            // 
            // gpsUpdateGroup
            // 
            this.gpsUpdateGroup.Location = new System.Drawing.Point(3, 641);
            this.gpsUpdateGroup.Name = "gpsUpdateGroup";
            // 
            // gpsUpdateGroup.Panel
            // 
            this.gpsUpdateGroup.Panel.Controls.Add(this.gpsUpdateAction);
            this.gpsUpdateGroup.Panel.Controls.Add(this.customGpsUpdateAction);
            this.gpsUpdateGroup.Panel.Controls.Add(this.defaultGpsUpdateAction);
            this.gpsUpdateGroup.Size = new System.Drawing.Size(299, 133);
            this.gpsUpdateGroup.StateCommon.Content.Image.Transparency = -1F;
            this.gpsUpdateGroup.TabIndex = 10;
            this.gpsUpdateGroup.Values.Heading = "GPS Update Action";
            // 
            // gpsUpdateAction
            // 
            this.gpsUpdateAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpsUpdateAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.gpsUpdateAction.DropDownWidth = 240;
            this.gpsUpdateAction.Location = new System.Drawing.Point(38, 73);
            this.gpsUpdateAction.Name = "gpsUpdateAction";
            this.gpsUpdateAction.SelectedAction = 0U;
            this.gpsUpdateAction.Size = new System.Drawing.Size(240, 21);
            this.gpsUpdateAction.StateCommon.Item.Content.Image.Transparency = -1F;
            this.gpsUpdateAction.StateDisabled.Item.Content.Image.Transparency = -1F;
            this.gpsUpdateAction.StateNormal.Item.Content.Image.Transparency = -1F;
            this.gpsUpdateAction.StateTracking.Item.Content.Image.Transparency = -1F;
            this.gpsUpdateAction.TabIndex = 1;
            // 
            // customGpsUpdateAction
            // 
            this.customGpsUpdateAction.Location = new System.Drawing.Point(17, 44);
            this.customGpsUpdateAction.Name = "customGpsUpdateAction";
            this.customGpsUpdateAction.OverrideFocus.Image.Transparency = -1F;
            this.customGpsUpdateAction.Size = new System.Drawing.Size(103, 20);
            this.customGpsUpdateAction.StateCommon.Image.Transparency = -1F;
            this.customGpsUpdateAction.StateDisabled.Image.Transparency = -1F;
            this.customGpsUpdateAction.StateNormal.Image.Transparency = -1F;
            this.customGpsUpdateAction.TabIndex = 0;
            this.customGpsUpdateAction.Values.Text = "Custom Action";
            this.customGpsUpdateAction.CheckedChanged += new System.EventHandler(this.UpdateUI);
            // 
            // defaultGpsUpdateAction
            // 
            this.defaultGpsUpdateAction.Checked = true;
            this.defaultGpsUpdateAction.Location = new System.Drawing.Point(17, 18);
            this.defaultGpsUpdateAction.Name = "defaultGpsUpdateAction";
            this.defaultGpsUpdateAction.OverrideFocus.Image.Transparency = -1F;
            this.defaultGpsUpdateAction.Size = new System.Drawing.Size(62, 20);
            this.defaultGpsUpdateAction.StateCommon.Image.Transparency = -1F;
            this.defaultGpsUpdateAction.StateDisabled.Image.Transparency = -1F;
            this.defaultGpsUpdateAction.StateNormal.Image.Transparency = -1F;
            this.defaultGpsUpdateAction.TabIndex = 0;
            this.defaultGpsUpdateAction.Values.Text = "Default";
            this.defaultGpsUpdateAction.CheckedChanged += new System.EventHandler(this.UpdateUI);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.kryptonGroupBox3);
            this.flowLayoutPanel1.Controls.Add(this.kryptonGroupBox2);
            this.flowLayoutPanel1.Controls.Add(this.pttActionGrp);
            this.flowLayoutPanel1.Controls.Add(this.radioCheckActionGrp);
            this.flowLayoutPanel1.Controls.Add(this.gpsUpdateGroup);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(314, 811);
            this.flowLayoutPanel1.TabIndex = 12;
            // 
            // kryptonGroupBox3
            // 
            this.kryptonGroupBox3.Location = new System.Drawing.Point(3, 3);
            this.kryptonGroupBox3.Name = "kryptonGroupBox3";
            // 
            // kryptonGroupBox3.Panel
            // 
            this.kryptonGroupBox3.Panel.Controls.Add(this.userAvailTimeout);
            this.kryptonGroupBox3.Panel.Controls.Add(this.chkShowAllGroup);
            this.kryptonGroupBox3.Panel.Controls.Add(this.kryptonLabel2);
            this.kryptonGroupBox3.Panel.Controls.Add(this.kryptonLabel1);
            this.kryptonGroupBox3.Size = new System.Drawing.Size(299, 170);
            this.kryptonGroupBox3.StateCommon.Content.Image.Transparency = -1F;
            this.kryptonGroupBox3.TabIndex = 12;
            this.kryptonGroupBox3.Values.Heading = "General";
            // 
            // SubscriberListSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.flowLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "SubscriberListSettingsControl";
            this.Size = new System.Drawing.Size(314, 811);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox2.Panel)).EndInit();
            this.kryptonGroupBox2.Panel.ResumeLayout(false);
            this.kryptonGroupBox2.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox2)).EndInit();
            this.kryptonGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pttActionGrp.Panel)).EndInit();
            this.pttActionGrp.Panel.ResumeLayout(false);
            this.pttActionGrp.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pttActionGrp)).EndInit();
            this.pttActionGrp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pttAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioCheckActionGrp.Panel)).EndInit();
            this.radioCheckActionGrp.Panel.ResumeLayout(false);
            this.radioCheckActionGrp.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioCheckActionGrp)).EndInit();
            this.radioCheckActionGrp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioCheckAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpsUpdateGroup.Panel)).EndInit();
            this.gpsUpdateGroup.Panel.ResumeLayout(false);
            this.gpsUpdateGroup.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gpsUpdateGroup)).EndInit();
            this.gpsUpdateGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gpsUpdateAction)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox3.Panel)).EndInit();
            this.kryptonGroupBox3.Panel.ResumeLayout(false);
            this.kryptonGroupBox3.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox3)).EndInit();
            this.kryptonGroupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

          

        }

        #endregion
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown userAvailTimeout;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox kryptonGroupBox2;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox showRemoteDisable;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox showCallAlert;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox showRemoteEnable;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox showRadioCheck;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox showRemoteMon;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox showGPSUpdate;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox showOnMap;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chkShowAllGroup;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox showPTT;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox pttActionGrp;
        private ActionSelectionComboBox pttAction;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton customPTTAction;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton defaultPTTAction;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox radioCheckActionGrp;
        private ActionSelectionComboBox radioCheckAction;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton customRadioCheckAction;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton defaultRadioCheckAction;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox gpsUpdateGroup;
        private ActionSelectionComboBox gpsUpdateAction;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton customGpsUpdateAction;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton defaultGpsUpdateAction;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox showGpsTrigger;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox kryptonGroupBox3;
    }
}
