using ComponentFactory.Krypton.Toolkit;
using System.Windows.Forms;

namespace SettingsEditor.UserControls
{
    partial class MissedCallSettingsControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pttActionGrp = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.pttAction = new SettingsEditor.UserControls.ActionSelectionComboBox();
            this.customPTTAction = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.defaultPTTAction = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.removeMissedCalls = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.allowAnalogCalls = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.allowDigitalPrivateCalls = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.allowDigitalGroupCalls = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.kryptonGroupBox1 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.latestCallsFirst = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.earliestCallsFirst = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.pttActionGrp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pttActionGrp.Panel)).BeginInit();
            this.pttActionGrp.Panel.SuspendLayout();
            this.pttActionGrp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pttAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox1.Panel)).BeginInit();
            this.kryptonGroupBox1.Panel.SuspendLayout();
            this.kryptonGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pttActionGrp
            // 
            this.pttActionGrp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pttActionGrp.Location = new System.Drawing.Point(17, 52);
            this.pttActionGrp.Name = "pttActionGrp";
            // 
            // pttActionGrp.Panel
            // 
            this.pttActionGrp.Panel.Controls.Add(this.pttAction);
            this.pttActionGrp.Panel.Controls.Add(this.customPTTAction);
            this.pttActionGrp.Panel.Controls.Add(this.defaultPTTAction);
            this.pttActionGrp.Size = new System.Drawing.Size(283, 133);
            this.pttActionGrp.StateCommon.Content.Image.Transparency = -1F;
            this.pttActionGrp.TabIndex = 10;
            this.pttActionGrp.Values.Heading = "Call Button Action";
            // 
            // pttAction
            // 
            this.pttAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pttAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pttAction.DropDownWidth = 240;
            this.pttAction.Location = new System.Drawing.Point(38, 73);
            this.pttAction.Name = "pttAction";
            this.pttAction.SelectedAction = ((uint)(0u));
            this.pttAction.Size = new System.Drawing.Size(224, 21);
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
            this.customPTTAction.CheckedChanged += new System.EventHandler(this.defaultPTTAction_CheckedChanged);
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
            this.defaultPTTAction.CheckedChanged += new System.EventHandler(this.defaultPTTAction_CheckedChanged);
            // 
            // removeMissedCalls
            // 
            this.removeMissedCalls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.removeMissedCalls.AutoSize = false;
            this.removeMissedCalls.Location = new System.Drawing.Point(24, 18);
            this.removeMissedCalls.Name = "removeMissedCalls";
            this.removeMissedCalls.OverrideFocus.Image.Transparency = -1F;
            this.removeMissedCalls.Size = new System.Drawing.Size(276, 28);
            this.removeMissedCalls.StateCommon.Image.Transparency = -1F;
            this.removeMissedCalls.StateDisabled.Image.Transparency = -1F;
            this.removeMissedCalls.StateNormal.Image.Transparency = -1F;
            this.removeMissedCalls.TabIndex = 11;
            this.removeMissedCalls.Values.Text = "Automatically remove missed call items.";
            // 
            // allowAnalogCalls
            // 
            this.allowAnalogCalls.Location = new System.Drawing.Point(24, 205);
            this.allowAnalogCalls.Name = "allowAnalogCalls";
            this.allowAnalogCalls.OverrideFocus.Image.Transparency = -1F;
            this.allowAnalogCalls.Size = new System.Drawing.Size(121, 20);
            this.allowAnalogCalls.StateCommon.Image.Transparency = -1F;
            this.allowAnalogCalls.StateDisabled.Image.Transparency = -1F;
            this.allowAnalogCalls.StateNormal.Image.Transparency = -1F;
            this.allowAnalogCalls.TabIndex = 12;
            this.allowAnalogCalls.Values.Text = "Allow analog calls";
            // 
            // allowDigitalPrivateCalls
            // 
            this.allowDigitalPrivateCalls.Location = new System.Drawing.Point(24, 231);
            this.allowDigitalPrivateCalls.Name = "allowDigitalPrivateCalls";
            this.allowDigitalPrivateCalls.OverrideFocus.Image.Transparency = -1F;
            this.allowDigitalPrivateCalls.Size = new System.Drawing.Size(154, 20);
            this.allowDigitalPrivateCalls.StateCommon.Image.Transparency = -1F;
            this.allowDigitalPrivateCalls.StateDisabled.Image.Transparency = -1F;
            this.allowDigitalPrivateCalls.StateNormal.Image.Transparency = -1F;
            this.allowDigitalPrivateCalls.TabIndex = 13;
            this.allowDigitalPrivateCalls.Values.Text = "Allow digial private calls";
            // 
            // allowDigitalGroupCalls
            // 
            this.allowDigitalGroupCalls.Location = new System.Drawing.Point(24, 257);
            this.allowDigitalGroupCalls.Name = "allowDigitalGroupCalls";
            this.allowDigitalGroupCalls.OverrideFocus.Image.Transparency = -1F;
            this.allowDigitalGroupCalls.Size = new System.Drawing.Size(150, 20);
            this.allowDigitalGroupCalls.StateCommon.Image.Transparency = -1F;
            this.allowDigitalGroupCalls.StateDisabled.Image.Transparency = -1F;
            this.allowDigitalGroupCalls.StateNormal.Image.Transparency = -1F;
            this.allowDigitalGroupCalls.TabIndex = 14;
            this.allowDigitalGroupCalls.Values.Text = "Allow digial group calls";
            // 
            // kryptonGroupBox1
            // 
            this.kryptonGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonGroupBox1.Location = new System.Drawing.Point(17, 283);
            this.kryptonGroupBox1.Name = "kryptonGroupBox1";
            // 
            // kryptonGroupBox1.Panel
            // 
            this.kryptonGroupBox1.Panel.Controls.Add(this.latestCallsFirst);
            this.kryptonGroupBox1.Panel.Controls.Add(this.earliestCallsFirst);
            this.kryptonGroupBox1.Size = new System.Drawing.Size(283, 109);
            this.kryptonGroupBox1.StateCommon.Content.Image.Transparency = -1F;
            this.kryptonGroupBox1.TabIndex = 15;
            this.kryptonGroupBox1.Values.Heading = "Sort order";
            // 
            // latestCallsFirst
            // 
            this.latestCallsFirst.Location = new System.Drawing.Point(17, 44);
            this.latestCallsFirst.Name = "latestCallsFirst";
            this.latestCallsFirst.OverrideFocus.Image.Transparency = -1F;
            this.latestCallsFirst.Size = new System.Drawing.Size(105, 20);
            this.latestCallsFirst.StateCommon.Image.Transparency = -1F;
            this.latestCallsFirst.StateDisabled.Image.Transparency = -1F;
            this.latestCallsFirst.StateNormal.Image.Transparency = -1F;
            this.latestCallsFirst.TabIndex = 0;
            this.latestCallsFirst.Values.Text = "Latest calls first";
            // 
            // earliestCallsFirst
            // 
            this.earliestCallsFirst.Checked = true;
            this.earliestCallsFirst.Location = new System.Drawing.Point(17, 18);
            this.earliestCallsFirst.Name = "earliestCallsFirst";
            this.earliestCallsFirst.OverrideFocus.Image.Transparency = -1F;
            this.earliestCallsFirst.Size = new System.Drawing.Size(112, 20);
            this.earliestCallsFirst.StateCommon.Image.Transparency = -1F;
            this.earliestCallsFirst.StateDisabled.Image.Transparency = -1F;
            this.earliestCallsFirst.StateNormal.Image.Transparency = -1F;
            this.earliestCallsFirst.TabIndex = 0;
            this.earliestCallsFirst.Values.Text = "Earliest calls first";
            // 
            // MissedCallSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.kryptonGroupBox1);
            this.Controls.Add(this.allowDigitalGroupCalls);
            this.Controls.Add(this.allowDigitalPrivateCalls);
            this.Controls.Add(this.allowAnalogCalls);
            this.Controls.Add(this.removeMissedCalls);
            this.Controls.Add(this.pttActionGrp);
            this.DoubleBuffered = true;
            this.Name = "MissedCallSettingsControl";
            this.Size = new System.Drawing.Size(324, 430);
            ((System.ComponentModel.ISupportInitialize)(this.pttActionGrp.Panel)).EndInit();
            this.pttActionGrp.Panel.ResumeLayout(false);
            this.pttActionGrp.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pttActionGrp)).EndInit();
            this.pttActionGrp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pttAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox1.Panel)).EndInit();
            this.kryptonGroupBox1.Panel.ResumeLayout(false);
            this.kryptonGroupBox1.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox1)).EndInit();
            this.kryptonGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SelvoRix.ActionsSettings actionSettings;
        private KryptonGroupBox pttActionGrp;
        private ActionSelectionComboBox pttAction;
        private KryptonRadioButton customPTTAction;
        private KryptonRadioButton defaultPTTAction;
        private KryptonCheckBox removeMissedCalls;
        private KryptonCheckBox allowAnalogCalls;
        private KryptonCheckBox allowDigitalPrivateCalls;
        private KryptonCheckBox allowDigitalGroupCalls;
        private KryptonGroupBox kryptonGroupBox1;
        private KryptonRadioButton latestCallsFirst;
        private KryptonRadioButton earliestCallsFirst;
    }
}
