namespace SettingsEditor
{
    partial class GeneralSettingsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lockSelectedChannels = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.hideMinMaxClose = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.keyDebounce = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.recentHistoryItems = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonLabel5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel6 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.useGatewayNameForAnalogCalls = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.enableEloTouchScreen = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.enableScreenCapture = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.SuspendLayout();
            // 
            // lockSelectedChannels
            // 
            this.lockSelectedChannels.Location = new System.Drawing.Point(28, 29);
            this.lockSelectedChannels.Name = "lockSelectedChannels";
            this.lockSelectedChannels.OverrideFocus.Image.Transparency = -1;
            this.lockSelectedChannels.Size = new System.Drawing.Size(189, 20);
            this.lockSelectedChannels.StateCommon.Image.Transparency = -1;
            this.lockSelectedChannels.StateDisabled.Image.Transparency = -1;
            this.lockSelectedChannels.StateNormal.Image.Transparency = -1;
            this.lockSelectedChannels.TabIndex = 0;
            this.lockSelectedChannels.Values.Text = "Lock Select/Unselect Channels";
            // 
            // hideMinMaxClose
            // 
            this.hideMinMaxClose.AutoSize = false;
            this.hideMinMaxClose.Location = new System.Drawing.Point(28, 64);
            this.hideMinMaxClose.Name = "hideMinMaxClose";
            this.hideMinMaxClose.OverrideFocus.Image.Transparency = -1;
            this.hideMinMaxClose.Size = new System.Drawing.Size(289, 41);
            this.hideMinMaxClose.StateCommon.Image.Transparency = -1;
            this.hideMinMaxClose.StateCommon.ShortText.MultiLine = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.hideMinMaxClose.StateCommon.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Character;
            this.hideMinMaxClose.StateDisabled.Image.Transparency = -1;
            this.hideMinMaxClose.StateNormal.Image.Transparency = -1;
            this.hideMinMaxClose.TabIndex = 0;
            this.hideMinMaxClose.Values.Text = "Hide minimize, maximize, and close application buttons when locked.\r\n ";
            // 
            // keyDebounce
            // 
            this.keyDebounce.AlwaysActive = false;
            this.keyDebounce.Location = new System.Drawing.Point(161, 162);
            this.keyDebounce.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.keyDebounce.Name = "keyDebounce";
            this.keyDebounce.Size = new System.Drawing.Size(70, 24);
            this.keyDebounce.StateActive.Border.Color1 = System.Drawing.Color.Gray;
            this.keyDebounce.StateActive.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom));
            this.keyDebounce.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom));
            this.keyDebounce.StateCommon.Border.Rounding = 3;
            this.keyDebounce.TabIndex = 1;
            this.keyDebounce.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.keyDebounce.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            // 
            // kryptonLabel3
            // 
            this.kryptonLabel3.Location = new System.Drawing.Point(22, 162);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Size = new System.Drawing.Size(116, 20);
            this.kryptonLabel3.StateCommon.Image.Transparency = -1;
            this.kryptonLabel3.StateDisabled.Image.Transparency = -1;
            this.kryptonLabel3.StateNormal.Image.Transparency = -1;
            this.kryptonLabel3.TabIndex = 2;
            this.kryptonLabel3.Values.Text = "PTT debounce time";
            // 
            // kryptonLabel4
            // 
            this.kryptonLabel4.Location = new System.Drawing.Point(237, 162);
            this.kryptonLabel4.Name = "kryptonLabel4";
            this.kryptonLabel4.Size = new System.Drawing.Size(26, 20);
            this.kryptonLabel4.StateCommon.Image.Transparency = -1;
            this.kryptonLabel4.StateDisabled.Image.Transparency = -1;
            this.kryptonLabel4.StateNormal.Image.Transparency = -1;
            this.kryptonLabel4.TabIndex = 2;
            this.kryptonLabel4.Values.Text = "ms";
            // 
            // recentHistoryItems
            // 
            this.recentHistoryItems.AlwaysActive = false;
            this.recentHistoryItems.Location = new System.Drawing.Point(161, 124);
            this.recentHistoryItems.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.recentHistoryItems.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.recentHistoryItems.Name = "recentHistoryItems";
            this.recentHistoryItems.Size = new System.Drawing.Size(70, 24);
            this.recentHistoryItems.StateActive.Border.Color1 = System.Drawing.Color.Gray;
            this.recentHistoryItems.StateActive.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom));
            this.recentHistoryItems.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)(((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom));
            this.recentHistoryItems.StateCommon.Border.Rounding = 3;
            this.recentHistoryItems.TabIndex = 1;
            this.recentHistoryItems.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.recentHistoryItems.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // kryptonLabel5
            // 
            this.kryptonLabel5.Location = new System.Drawing.Point(22, 124);
            this.kryptonLabel5.Name = "kryptonLabel5";
            this.kryptonLabel5.Size = new System.Drawing.Size(121, 20);
            this.kryptonLabel5.StateCommon.Image.Transparency = -1;
            this.kryptonLabel5.StateDisabled.Image.Transparency = -1;
            this.kryptonLabel5.StateNormal.Image.Transparency = -1;
            this.kryptonLabel5.TabIndex = 2;
            this.kryptonLabel5.Values.Text = "Recent history items";
            // 
            // kryptonLabel6
            // 
            this.kryptonLabel6.Location = new System.Drawing.Point(237, 124);
            this.kryptonLabel6.Name = "kryptonLabel6";
            this.kryptonLabel6.Size = new System.Drawing.Size(40, 20);
            this.kryptonLabel6.StateCommon.Image.Transparency = -1;
            this.kryptonLabel6.StateDisabled.Image.Transparency = -1;
            this.kryptonLabel6.StateNormal.Image.Transparency = -1;
            this.kryptonLabel6.TabIndex = 2;
            this.kryptonLabel6.Values.Text = "items";
            // 
            // useGatewayNameForAnalogCalls
            // 
            this.useGatewayNameForAnalogCalls.Location = new System.Drawing.Point(17, 202);
            this.useGatewayNameForAnalogCalls.Name = "useGatewayNameForAnalogCalls";
            this.useGatewayNameForAnalogCalls.OverrideFocus.Image.Transparency = -1;
            this.useGatewayNameForAnalogCalls.Size = new System.Drawing.Size(300, 20);
            this.useGatewayNameForAnalogCalls.StateCommon.Image.Transparency = -1;
            this.useGatewayNameForAnalogCalls.StateDisabled.Image.Transparency = -1;
            this.useGatewayNameForAnalogCalls.StateNormal.Image.Transparency = -1;
            this.useGatewayNameForAnalogCalls.TabIndex = 4;
            this.useGatewayNameForAnalogCalls.Values.Text = "Replace analog call aliases with the gateway name.";
            // 
            // enableEloTouchScreen
            // 
            this.enableEloTouchScreen.Location = new System.Drawing.Point(17, 242);
            this.enableEloTouchScreen.Name = "enableEloTouchScreen";
            this.enableEloTouchScreen.OverrideFocus.Image.Transparency = -1;
            this.enableEloTouchScreen.Size = new System.Drawing.Size(272, 20);
            this.enableEloTouchScreen.StateCommon.Image.Transparency = -1;
            this.enableEloTouchScreen.StateDisabled.Image.Transparency = -1;
            this.enableEloTouchScreen.StateNormal.Image.Transparency = -1;
            this.enableEloTouchScreen.TabIndex = 4;
            this.enableEloTouchScreen.Values.Text = "Enable support for Elo touch screen monitors.";
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(37, 265);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(267, 20);
            this.kryptonLabel1.StateCommon.Image.Transparency = -1;
            this.kryptonLabel1.StateDisabled.Image.Transparency = -1;
            this.kryptonLabel1.StateNormal.Image.Transparency = -1;
            this.kryptonLabel1.TabIndex = 2;
            this.kryptonLabel1.Values.Text = "(Touch Mode must be set to Mouse Emulation)";
            // 
            // enableScreenCapture
            // 
            this.enableScreenCapture.Location = new System.Drawing.Point(17, 291);
            this.enableScreenCapture.Name = "enableScreenCapture";
            this.enableScreenCapture.OverrideFocus.Image.Transparency = -1;
            this.enableScreenCapture.Size = new System.Drawing.Size(285, 20);
            this.enableScreenCapture.StateCommon.Image.Transparency = -1;
            this.enableScreenCapture.StateDisabled.Image.Transparency = -1;
            this.enableScreenCapture.StateNormal.Image.Transparency = -1;
            this.enableScreenCapture.TabIndex = 5;
            this.enableScreenCapture.Values.Text = "Enable screen capture logging on mouse events";
            // 
            // GeneralSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.enableScreenCapture);
            this.Controls.Add(this.enableEloTouchScreen);
            this.Controls.Add(this.useGatewayNameForAnalogCalls);
            this.Controls.Add(this.kryptonLabel6);
            this.Controls.Add(this.kryptonLabel4);
            this.Controls.Add(this.kryptonLabel5);
            this.Controls.Add(this.kryptonLabel1);
            this.Controls.Add(this.kryptonLabel3);
            this.Controls.Add(this.recentHistoryItems);
            this.Controls.Add(this.keyDebounce);
            this.Controls.Add(this.hideMinMaxClose);
            this.Controls.Add(this.lockSelectedChannels);
            this.DoubleBuffered = true;
            this.Name = "GeneralSettingsControl";
            this.Size = new System.Drawing.Size(330, 346);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox lockSelectedChannels;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox hideMinMaxClose;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown keyDebounce;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel4;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown recentHistoryItems;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel5;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel6;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox useGatewayNameForAnalogCalls;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox enableEloTouchScreen;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox enableScreenCapture;
    }
}
