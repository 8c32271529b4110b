/*
 * Edits the emergency revert settings: the zone and channel to switch to, the zone and channel to
 * return to afterwards, and how many seconds to send the emergency. The constructor copies the
 * five stored values into up-down controls, clamping each into its range, and only then hooks
 * every control's ValueChanged to one handler. Any edit, and every ValidateWizardControl call,
 * writes all five values back into the settings object this page was given and reports the page as
 * able to advance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelvoRix.Config_Wizard
{
    // has zone text and number
    public class WizardEmergencyRevertOptions : UserControl, IWizardUserControl
    {
        public event OnWizardFormChangeDel OnWizardFormChange;

        /// <summary>
        /// The parameterless constructor keeps this default instance; the two-argument constructor
        /// replaces it with the caller's settings.
        /// </summary>
        private WizardEmergencySettings settings = new WizardEmergencySettings();
        /// <summary>
        /// InitializeComponent gives all five up-downs Minimum 1 and Maximum 99, which the clamping
        /// and the ushort casts in UpdateChanges depend on.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown revertZone;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown revertChan;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown returnZone;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown returnChan;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel4;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown emergTime;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel5;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel6;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel7;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel8;
        private System.ComponentModel.IContainer components = null;

        public WizardEmergencyRevertOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the controls exist before any Value is set on
        /// them.
        /// </summary>
        public WizardEmergencyRevertOptions(WizardEmergencySettings settings)
             : this()
        {
            this.settings = settings;
            
            // Stored values go through SetNumericUpDownValue because every control here only
            // accepts 1 to 99.
            SetNumericUpDownValue(this.revertZone, (Decimal)settings.revertZone);
            SetNumericUpDownValue(this.revertChan, (Decimal)settings.revertChan);
            SetNumericUpDownValue(this.returnZone, (Decimal)settings.returnZone);
            SetNumericUpDownValue(this.returnChan, (Decimal)settings.returnChan);
            // The send time has the same 1 to 99 limits as zones and channels, so a stored 120
            // seconds shows as 99.
            SetNumericUpDownValue(this.emergTime, (Decimal)settings.revertTimeSecs);

            // The handlers come after the initial values. Clamped values reach settings only on
            // the first edit or on ValidateWizardControl.
            revertZone.ValueChanged += new EventHandler(emergOptionsChanged);
            revertChan.ValueChanged += new EventHandler(emergOptionsChanged);
            returnZone.ValueChanged += new EventHandler(emergOptionsChanged);
            returnChan.ValueChanged += new EventHandler(emergOptionsChanged);
            emergTime.ValueChanged += new EventHandler(emergOptionsChanged);
        }

        /// <summary>
        /// Clamps into Minimum..Maximum instead of assigning directly, because NumericUpDown throws
        /// on an out-of-range Value. A stored 0 shows as 1, and a stored 150 shows as 99.
        /// </summary>
        private void SetNumericUpDownValue(ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown ctrl, Decimal value)
        {
            // Example: a stored revertZone of 0 is below Minimum 1, so the control shows 1; a
            // stored 42 falls through to the last branch unchanged.
            if (value < ctrl.Minimum)
                ctrl.Value = ctrl.Minimum;
            else if(value > ctrl.Maximum)
                ctrl.Value = ctrl.Maximum;
            else
                ctrl.Value = value; 
        }


        public string GetWizardTitleText()
        {
            return "Emergency Revert";
        }

        public Image GetWizardTitleIcon()
        {
            // Calls GetImage without the size argument that the options page passes as 40.
            return CommonImages.GetImage(CommonImageEnum.EMERG);
        }

        public WizardLayoutMode GetWizardLayoutMode()
        {
            return WizardLayoutMode.Centered;
        }

        /// <summary>
        /// One handler serves all five controls, so a change to any one rewrites all five settings
        /// fields.
        /// </summary>
        private void emergOptionsChanged(object sender, EventArgs e)
        {
            UpdateChanges();
        }


        public IWizardUserControl[] GetNextWizardControls()
        {
            // Last page of the emergency chain; nothing follows it.
            return null;
        }

        /// <summary>
        /// Example: a stored returnChan of 0 shows as 1 but stays 0 in settings until this call
        /// writes 1 back.
        /// </summary>
        public void ValidateWizardControl()
        {
            UpdateChanges();
        }

        private void UpdateChanges()
        {
            // The controls are limited to 1..99, so these ushort casts cannot overflow or go
            // negative.
            settings.revertZone = (ushort) revertZone.Value;
            // All five fields are written on each call, so settings always mirror the controls as
            // a set after it returns.
            settings.revertChan = (ushort)revertChan.Value;
            settings.returnZone = (ushort)returnZone.Value;
            settings.returnChan = (ushort)returnChan.Value;
            settings.revertTimeSecs = (ushort)emergTime.Value;
            

            // Always reports true, because any value the controls allow is accepted.
            if (OnWizardFormChange != null) OnWizardFormChange(true);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            this.revertZone = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.revertChan = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.returnZone = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.returnChan = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.emergTime = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonLabel5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel6 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel7 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel8 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.SuspendLayout();
            // 
            // revertZone
            // 
            this.revertZone.Location = new System.Drawing.Point(95, 54);
            this.revertZone.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.revertZone.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.revertZone.Name = "revertZone";
            this.revertZone.Size = new System.Drawing.Size(54, 22);
            this.revertZone.TabIndex = 2;
            this.revertZone.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(51, 56);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(38, 20);
            this.kryptonLabel1.TabIndex = 3;
            this.kryptonLabel1.Values.Text = "Zone";
            // 
            // revertChan
            // 
            this.revertChan.Location = new System.Drawing.Point(213, 54);
            this.revertChan.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.revertChan.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.revertChan.Name = "revertChan";
            this.revertChan.Size = new System.Drawing.Size(54, 22);
            this.revertChan.TabIndex = 2;
            this.revertChan.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new System.Drawing.Point(169, 56);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(38, 20);
            this.kryptonLabel2.TabIndex = 3;
            this.kryptonLabel2.Values.Text = "Chan";
            // 
            // returnZone
            // 
            this.returnZone.Location = new System.Drawing.Point(95, 194);
            this.returnZone.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.returnZone.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.returnZone.Name = "returnZone";
            this.returnZone.Size = new System.Drawing.Size(54, 22);
            this.returnZone.TabIndex = 2;
            this.returnZone.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // returnChan
            // 
            this.returnChan.Location = new System.Drawing.Point(213, 194);
            this.returnChan.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.returnChan.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.returnChan.Name = "returnChan";
            this.returnChan.Size = new System.Drawing.Size(54, 22);
            this.returnChan.TabIndex = 2;
            this.returnChan.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // kryptonLabel3
            // 
            this.kryptonLabel3.Location = new System.Drawing.Point(51, 196);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Size = new System.Drawing.Size(38, 20);
            this.kryptonLabel3.TabIndex = 3;
            this.kryptonLabel3.Values.Text = "Zone";
            // 
            // kryptonLabel4
            // 
            this.kryptonLabel4.Location = new System.Drawing.Point(169, 196);
            this.kryptonLabel4.Name = "kryptonLabel4";
            this.kryptonLabel4.Size = new System.Drawing.Size(38, 20);
            this.kryptonLabel4.TabIndex = 3;
            this.kryptonLabel4.Values.Text = "Chan";
            // 
            // emergTime
            // 
            this.emergTime.Location = new System.Drawing.Point(169, 98);
            this.emergTime.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.emergTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.emergTime.Name = "emergTime";
            this.emergTime.Size = new System.Drawing.Size(54, 22);
            this.emergTime.TabIndex = 2;
            this.emergTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // kryptonLabel5
            // 
            this.kryptonLabel5.Location = new System.Drawing.Point(49, 100);
            this.kryptonLabel5.Name = "kryptonLabel5";
            this.kryptonLabel5.Size = new System.Drawing.Size(120, 20);
            this.kryptonLabel5.TabIndex = 3;
            this.kryptonLabel5.Values.Text = "Send emergency for ";
            // 
            // kryptonLabel6
            // 
            this.kryptonLabel6.Location = new System.Drawing.Point(229, 100);
            this.kryptonLabel6.Name = "kryptonLabel6";
            this.kryptonLabel6.Size = new System.Drawing.Size(55, 20);
            this.kryptonLabel6.TabIndex = 3;
            this.kryptonLabel6.Values.Text = "seconds";
            // 
            // kryptonLabel7
            // 
            this.kryptonLabel7.Location = new System.Drawing.Point(21, 17);
            this.kryptonLabel7.Name = "kryptonLabel7";
            this.kryptonLabel7.Size = new System.Drawing.Size(154, 20);
            this.kryptonLabel7.TabIndex = 3;
            this.kryptonLabel7.Values.Text = "Emergency revert channel:";
            // 
            // kryptonLabel8
            // 
            this.kryptonLabel8.Location = new System.Drawing.Point(21, 157);
            this.kryptonLabel8.Name = "kryptonLabel8";
            this.kryptonLabel8.Size = new System.Drawing.Size(110, 20);
            this.kryptonLabel8.TabIndex = 3;
            this.kryptonLabel8.Values.Text = "Return to channel:";
            // 
            // WizardEmergencyRevertOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.kryptonLabel4);
            this.Controls.Add(this.kryptonLabel2);
            this.Controls.Add(this.kryptonLabel6);
            this.Controls.Add(this.kryptonLabel5);
            this.Controls.Add(this.kryptonLabel3);
            this.Controls.Add(this.kryptonLabel8);
            this.Controls.Add(this.kryptonLabel7);
            this.Controls.Add(this.kryptonLabel1);
            this.Controls.Add(this.returnChan);
            this.Controls.Add(this.revertChan);
            this.Controls.Add(this.emergTime);
            this.Controls.Add(this.returnZone);
            this.Controls.Add(this.revertZone);
            this.DoubleBuffered = true;
            this.Name = "WizardEmergencyRevertOptions";
            this.Size = new System.Drawing.Size(339, 248);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
