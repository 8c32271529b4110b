namespace SelvoRix.Config_Wizard
{
    partial class WizardSelectUser
    {
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton staticUser;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton selectedUser;
        private SelectSubscriberCtrl selectStaticUser;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton defaultContact;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton missedCallUser;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton intercom;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton emailTextAlertGroup;
        private SettingsEditor.UserControls.EmailContactList emailContactList;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.staticUser = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.selectedUser = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.selectStaticUser = new SelectSubscriberCtrl();
            this.defaultContact = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.missedCallUser = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.intercom = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.emailTextAlertGroup = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.emailContactList = new SettingsEditor.UserControls.EmailContactList();
            this.SuspendLayout();
            // 
            // staticUser
            // 
            this.staticUser.Location = new System.Drawing.Point(22, 132);
            this.staticUser.Name = "staticUser";
            this.staticUser.OverrideFocus.Image.Transparency = -1F;
            this.staticUser.Size = new System.Drawing.Size(18, 12);
            this.staticUser.StateCommon.Image.Transparency = -1F;
            this.staticUser.StateDisabled.Image.Transparency = -1F;
            this.staticUser.StateNormal.Image.Transparency = -1F;
            this.staticUser.TabIndex = 5;
            this.staticUser.Values.Text = "";
            // 
            // selectedUser
            // 
            this.selectedUser.Location = new System.Drawing.Point(22, 62);
            this.selectedUser.Name = "selectedUser";
            this.selectedUser.OverrideFocus.Image.Transparency = -1F;
            this.selectedUser.Size = new System.Drawing.Size(265, 20);
            this.selectedUser.StateCommon.Image.Transparency = -1F;
            this.selectedUser.StateDisabled.Image.Transparency = -1F;
            this.selectedUser.StateNormal.Image.Transparency = -1F;
            this.selectedUser.TabIndex = 3;
            this.selectedUser.Values.Text = "   Selected subscriber in the 'Subscribers List'";
            // 
            // selectStaticUser
            // 
            this.selectStaticUser.BackColor = System.Drawing.Color.Transparent;
            this.selectStaticUser.Location = new System.Drawing.Point(46, 124);
            this.selectStaticUser.Name = "selectStaticUser";
            this.selectStaticUser.Size = new System.Drawing.Size(231, 29);
            this.selectStaticUser.TabIndex = 6;
            // 
            // defaultContact
            // 
            this.defaultContact.Location = new System.Drawing.Point(22, 36);
            this.defaultContact.Name = "defaultContact";
            this.defaultContact.OverrideFocus.Image.Transparency = -1F;
            this.defaultContact.Size = new System.Drawing.Size(255, 20);
            this.defaultContact.StateCommon.Image.Transparency = -1F;
            this.defaultContact.StateDisabled.Image.Transparency = -1F;
            this.defaultContact.StateNormal.Image.Transparency = -1F;
            this.defaultContact.TabIndex = 2;
            this.defaultContact.Values.Text = "   Default Contact for the selected gateway";
            // 
            // missedCallUser
            // 
            this.missedCallUser.Location = new System.Drawing.Point(22, 88);
            this.missedCallUser.Name = "missedCallUser";
            this.missedCallUser.OverrideFocus.Image.Transparency = -1F;
            this.missedCallUser.Size = new System.Drawing.Size(265, 20);
            this.missedCallUser.StateCommon.Image.Transparency = -1F;
            this.missedCallUser.StateDisabled.Image.Transparency = -1F;
            this.missedCallUser.StateNormal.Image.Transparency = -1F;
            this.missedCallUser.TabIndex = 4;
            this.missedCallUser.Values.Text = "   Selected subscriber in the 'Missed Call List'";
            // 
            // intercom
            // 
            this.intercom.Location = new System.Drawing.Point(22, 10);
            this.intercom.Name = "intercom";
            this.intercom.OverrideFocus.Image.Transparency = -1F;
            this.intercom.Size = new System.Drawing.Size(81, 20);
            this.intercom.StateCommon.Image.Transparency = -1F;
            this.intercom.StateDisabled.Image.Transparency = -1F;
            this.intercom.StateNormal.Image.Transparency = -1F;
            this.intercom.TabIndex = 1;
            this.intercom.Values.Text = "   Intercom";
            // 
            // emailTextAlertGroup
            // 
            this.emailTextAlertGroup.Enabled = false;
            this.emailTextAlertGroup.Location = new System.Drawing.Point(22, 176);
            this.emailTextAlertGroup.Margin = new System.Windows.Forms.Padding(4);
            this.emailTextAlertGroup.Name = "emailTextAlertGroup";
            this.emailTextAlertGroup.OverrideFocus.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.emailTextAlertGroup.OverrideFocus.Image.Transparency = -1F;
            this.emailTextAlertGroup.Size = new System.Drawing.Size(212, 24);
            this.emailTextAlertGroup.StateCommon.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.emailTextAlertGroup.StateCommon.Image.Transparency = -1F;
            this.emailTextAlertGroup.StateDisabled.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.emailTextAlertGroup.StateDisabled.Image.Transparency = -1F;
            this.emailTextAlertGroup.StateNormal.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Inherit;
            this.emailTextAlertGroup.StateNormal.Image.Transparency = -1F;
            this.emailTextAlertGroup.TabIndex = 7;
            this.emailTextAlertGroup.Values.Text = "   E-mail / Text Alerts Group";
            this.emailTextAlertGroup.Visible = false;
            // 
            // emailContactList
            // 
            this.emailContactList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.emailContactList.Location = new System.Drawing.Point(52, 204);
            this.emailContactList.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.emailContactList.Name = "emailContactList";
            this.emailContactList.Size = new System.Drawing.Size(293, 114);
            this.emailContactList.TabIndex = 8;
            // 
            // WizardSelectUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.selectStaticUser);
            this.Controls.Add(this.staticUser);
            this.Controls.Add(this.intercom);
            this.Controls.Add(this.defaultContact);
            this.Controls.Add(this.missedCallUser);
            this.Controls.Add(this.selectedUser);
            this.Controls.Add(this.emailTextAlertGroup);
            this.Controls.Add(this.emailContactList);
            this.DoubleBuffered = true;
            this.Name = "WizardSelectUser";
            this.Size = new System.Drawing.Size(357, 340);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
