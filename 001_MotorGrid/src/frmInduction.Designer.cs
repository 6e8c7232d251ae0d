namespace MotorGrid
{
    partial class frmInduction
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInduction));
            this.txtMotDesc = new System.Windows.Forms.TextBox();
            this.lblMotDesc = new System.Windows.Forms.Label();
            this.txtMotManu = new System.Windows.Forms.TextBox();
            this.lblMotorManufacturer = new System.Windows.Forms.Label();
            this.txtMotCode = new System.Windows.Forms.TextBox();
            this.lblMotorCode = new System.Windows.Forms.Label();
            this.grpMotID = new System.Windows.Forms.GroupBox();
            this.grpBasicMotData = new System.Windows.Forms.GroupBox();
            this.lblOverloadTime = new System.Windows.Forms.Label();
            this.spnOverloadTime = new System.Windows.Forms.NumericUpDown();
            this.lblPeakCurrent = new System.Windows.Forms.Label();
            this.spnPeakCurrent = new System.Windows.Forms.NumericUpDown();
            this.spnMaxSpeed = new System.Windows.Forms.NumericUpDown();
            this.lblPowerFactor = new System.Windows.Forms.Label();
            this.spnPowerFactor = new System.Windows.Forms.NumericUpDown();
            this.lblMaxSpeed = new System.Windows.Forms.Label();
            this.lblBaseVolts = new System.Windows.Forms.Label();
            this.spnBaseVolts = new System.Windows.Forms.NumericUpDown();
            this.lblCurrent = new System.Windows.Forms.Label();
            this.spnCurrent = new System.Windows.Forms.NumericUpDown();
            this.lblPower = new System.Windows.Forms.Label();
            this.spnPower = new System.Windows.Forms.NumericUpDown();
            this.lblPoles = new System.Windows.Forms.Label();
            this.spnPoles = new System.Windows.Forms.NumericUpDown();
            this.lblBaseSpeed = new System.Windows.Forms.Label();
            this.spnBaseSpeed = new System.Windows.Forms.NumericUpDown();
            this.lblFreq = new System.Windows.Forms.Label();
            this.spnBaseFreq = new System.Windows.Forms.NumericUpDown();
            this.grpTuning = new System.Windows.Forms.GroupBox();
            this.lblInductance = new System.Windows.Forms.Label();
            this.spnResistance = new System.Windows.Forms.NumericUpDown();
            this.spnInductance = new System.Windows.Forms.NumericUpDown();
            this.lblResistance = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpMotID.SuspendLayout();
            this.grpBasicMotData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnOverloadTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnPeakCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnMaxSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnPowerFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnBaseVolts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnPower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnPoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnBaseSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnBaseFreq)).BeginInit();
            this.grpTuning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnResistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnInductance)).BeginInit();
            this.SuspendLayout();
            // 
            // txtMotDesc
            // 
            resources.ApplyResources(this.txtMotDesc, "txtMotDesc");
            this.txtMotDesc.Name = "txtMotDesc";
            // 
            // lblMotDesc
            // 
            resources.ApplyResources(this.lblMotDesc, "lblMotDesc");
            this.lblMotDesc.Name = "lblMotDesc";
            // 
            // txtMotManu
            // 
            resources.ApplyResources(this.txtMotManu, "txtMotManu");
            this.txtMotManu.Name = "txtMotManu";
            // 
            // lblMotorManufacturer
            // 
            resources.ApplyResources(this.lblMotorManufacturer, "lblMotorManufacturer");
            this.lblMotorManufacturer.Name = "lblMotorManufacturer";
            // 
            // txtMotCode
            // 
            resources.ApplyResources(this.txtMotCode, "txtMotCode");
            this.txtMotCode.Name = "txtMotCode";
            // 
            // lblMotorCode
            // 
            resources.ApplyResources(this.lblMotorCode, "lblMotorCode");
            this.lblMotorCode.Name = "lblMotorCode";
            // 
            // grpMotID
            // 
            this.grpMotID.Controls.Add(this.txtMotCode);
            this.grpMotID.Controls.Add(this.txtMotDesc);
            this.grpMotID.Controls.Add(this.lblMotorCode);
            this.grpMotID.Controls.Add(this.lblMotDesc);
            this.grpMotID.Controls.Add(this.lblMotorManufacturer);
            this.grpMotID.Controls.Add(this.txtMotManu);
            resources.ApplyResources(this.grpMotID, "grpMotID");
            this.grpMotID.Name = "grpMotID";
            this.grpMotID.TabStop = false;
            // 
            // grpBasicMotData
            // 
            this.grpBasicMotData.Controls.Add(this.lblOverloadTime);
            this.grpBasicMotData.Controls.Add(this.spnOverloadTime);
            this.grpBasicMotData.Controls.Add(this.lblPeakCurrent);
            this.grpBasicMotData.Controls.Add(this.spnPeakCurrent);
            this.grpBasicMotData.Controls.Add(this.spnMaxSpeed);
            this.grpBasicMotData.Controls.Add(this.lblPowerFactor);
            this.grpBasicMotData.Controls.Add(this.spnPowerFactor);
            this.grpBasicMotData.Controls.Add(this.lblMaxSpeed);
            this.grpBasicMotData.Controls.Add(this.lblBaseVolts);
            this.grpBasicMotData.Controls.Add(this.spnBaseVolts);
            this.grpBasicMotData.Controls.Add(this.lblCurrent);
            this.grpBasicMotData.Controls.Add(this.spnCurrent);
            this.grpBasicMotData.Controls.Add(this.lblPower);
            this.grpBasicMotData.Controls.Add(this.spnPower);
            this.grpBasicMotData.Controls.Add(this.lblPoles);
            this.grpBasicMotData.Controls.Add(this.spnPoles);
            this.grpBasicMotData.Controls.Add(this.lblBaseSpeed);
            this.grpBasicMotData.Controls.Add(this.spnBaseSpeed);
            this.grpBasicMotData.Controls.Add(this.lblFreq);
            this.grpBasicMotData.Controls.Add(this.spnBaseFreq);
            resources.ApplyResources(this.grpBasicMotData, "grpBasicMotData");
            this.grpBasicMotData.Name = "grpBasicMotData";
            this.grpBasicMotData.TabStop = false;
            // 
            // lblOverloadTime
            // 
            resources.ApplyResources(this.lblOverloadTime, "lblOverloadTime");
            this.lblOverloadTime.Name = "lblOverloadTime";
            // 
            // spnOverloadTime
            // 
            resources.ApplyResources(this.spnOverloadTime, "spnOverloadTime");
            this.spnOverloadTime.Maximum = new decimal(new int[] {
            1800,
            0,
            0,
            0});
            this.spnOverloadTime.Name = "spnOverloadTime";
            this.spnOverloadTime.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // lblPeakCurrent
            // 
            resources.ApplyResources(this.lblPeakCurrent, "lblPeakCurrent");
            this.lblPeakCurrent.Name = "lblPeakCurrent";
            // 
            // spnPeakCurrent
            // 
            this.spnPeakCurrent.DecimalPlaces = 3;
            this.spnPeakCurrent.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.spnPeakCurrent, "spnPeakCurrent");
            this.spnPeakCurrent.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.spnPeakCurrent.Name = "spnPeakCurrent";
            this.spnPeakCurrent.Value = new decimal(new int[] {
            7,
            0,
            0,
            65536});
            // 
            // spnMaxSpeed
            // 
            resources.ApplyResources(this.spnMaxSpeed, "spnMaxSpeed");
            this.spnMaxSpeed.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            this.spnMaxSpeed.Name = "spnMaxSpeed";
            this.spnMaxSpeed.Value = new decimal(new int[] {
            1450,
            0,
            0,
            0});
            // 
            // lblPowerFactor
            // 
            resources.ApplyResources(this.lblPowerFactor, "lblPowerFactor");
            this.lblPowerFactor.Name = "lblPowerFactor";
            // 
            // spnPowerFactor
            // 
            this.spnPowerFactor.DecimalPlaces = 3;
            this.spnPowerFactor.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.spnPowerFactor, "spnPowerFactor");
            this.spnPowerFactor.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spnPowerFactor.Name = "spnPowerFactor";
            this.spnPowerFactor.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblMaxSpeed
            // 
            resources.ApplyResources(this.lblMaxSpeed, "lblMaxSpeed");
            this.lblMaxSpeed.Name = "lblMaxSpeed";
            // 
            // lblBaseVolts
            // 
            resources.ApplyResources(this.lblBaseVolts, "lblBaseVolts");
            this.lblBaseVolts.Name = "lblBaseVolts";
            // 
            // spnBaseVolts
            // 
            this.spnBaseVolts.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            resources.ApplyResources(this.spnBaseVolts, "spnBaseVolts");
            this.spnBaseVolts.Maximum = new decimal(new int[] {
            690,
            0,
            0,
            0});
            this.spnBaseVolts.Name = "spnBaseVolts";
            this.spnBaseVolts.Value = new decimal(new int[] {
            400,
            0,
            0,
            0});
            // 
            // lblCurrent
            // 
            resources.ApplyResources(this.lblCurrent, "lblCurrent");
            this.lblCurrent.Name = "lblCurrent";
            // 
            // spnCurrent
            // 
            this.spnCurrent.DecimalPlaces = 3;
            this.spnCurrent.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.spnCurrent, "spnCurrent");
            this.spnCurrent.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.spnCurrent.Name = "spnCurrent";
            this.spnCurrent.Value = new decimal(new int[] {
            7,
            0,
            0,
            65536});
            // 
            // lblPower
            // 
            resources.ApplyResources(this.lblPower, "lblPower");
            this.lblPower.Name = "lblPower";
            // 
            // spnPower
            // 
            this.spnPower.DecimalPlaces = 2;
            resources.ApplyResources(this.spnPower, "spnPower");
            this.spnPower.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.spnPower.Name = "spnPower";
            this.spnPower.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblPoles
            // 
            resources.ApplyResources(this.lblPoles, "lblPoles");
            this.lblPoles.Name = "lblPoles";
            // 
            // spnPoles
            // 
            this.spnPoles.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            resources.ApplyResources(this.spnPoles, "spnPoles");
            this.spnPoles.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.spnPoles.Name = "spnPoles";
            this.spnPoles.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // lblBaseSpeed
            // 
            resources.ApplyResources(this.lblBaseSpeed, "lblBaseSpeed");
            this.lblBaseSpeed.Name = "lblBaseSpeed";
            // 
            // spnBaseSpeed
            // 
            resources.ApplyResources(this.spnBaseSpeed, "spnBaseSpeed");
            this.spnBaseSpeed.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            this.spnBaseSpeed.Name = "spnBaseSpeed";
            this.spnBaseSpeed.Value = new decimal(new int[] {
            1450,
            0,
            0,
            0});
            // 
            // lblFreq
            // 
            resources.ApplyResources(this.lblFreq, "lblFreq");
            this.lblFreq.Name = "lblFreq";
            // 
            // spnBaseFreq
            // 
            this.spnBaseFreq.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.spnBaseFreq, "spnBaseFreq");
            this.spnBaseFreq.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.spnBaseFreq.Name = "spnBaseFreq";
            this.spnBaseFreq.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // grpTuning
            // 
            this.grpTuning.Controls.Add(this.lblInductance);
            this.grpTuning.Controls.Add(this.spnResistance);
            this.grpTuning.Controls.Add(this.spnInductance);
            this.grpTuning.Controls.Add(this.lblResistance);
            resources.ApplyResources(this.grpTuning, "grpTuning");
            this.grpTuning.Name = "grpTuning";
            this.grpTuning.TabStop = false;
            // 
            // lblInductance
            // 
            resources.ApplyResources(this.lblInductance, "lblInductance");
            this.lblInductance.Name = "lblInductance";
            // 
            // spnResistance
            // 
            this.spnResistance.DecimalPlaces = 2;
            resources.ApplyResources(this.spnResistance, "spnResistance");
            this.spnResistance.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.spnResistance.Name = "spnResistance";
            this.spnResistance.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // spnInductance
            // 
            this.spnInductance.DecimalPlaces = 2;
            resources.ApplyResources(this.spnInductance, "spnInductance");
            this.spnInductance.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.spnInductance.Name = "spnInductance";
            this.spnInductance.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            // 
            // lblResistance
            // 
            resources.ApplyResources(this.lblResistance, "lblResistance");
            this.lblResistance.Name = "lblResistance";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmInduction
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpTuning);
            this.Controls.Add(this.grpBasicMotData);
            this.Controls.Add(this.grpMotID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInduction";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmInduction_Load);
            this.grpMotID.ResumeLayout(false);
            this.grpMotID.PerformLayout();
            this.grpBasicMotData.ResumeLayout(false);
            this.grpBasicMotData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnOverloadTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnPeakCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnMaxSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnPowerFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnBaseVolts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnPower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnPoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnBaseSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnBaseFreq)).EndInit();
            this.grpTuning.ResumeLayout(false);
            this.grpTuning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnResistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnInductance)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txtMotDesc;
        private System.Windows.Forms.Label lblMotDesc;
        private System.Windows.Forms.TextBox txtMotManu;
        private System.Windows.Forms.Label lblMotorManufacturer;
        private System.Windows.Forms.TextBox txtMotCode;
        private System.Windows.Forms.Label lblMotorCode;
        private System.Windows.Forms.GroupBox grpMotID;
        private System.Windows.Forms.GroupBox grpBasicMotData;
        private System.Windows.Forms.Label lblFreq;
        private System.Windows.Forms.NumericUpDown spnBaseFreq;
        private System.Windows.Forms.Label lblPoles;
        private System.Windows.Forms.NumericUpDown spnPoles;
        private System.Windows.Forms.Label lblBaseSpeed;
        private System.Windows.Forms.NumericUpDown spnBaseSpeed;
        private System.Windows.Forms.Label lblBaseVolts;
        private System.Windows.Forms.NumericUpDown spnBaseVolts;
        private System.Windows.Forms.Label lblCurrent;
        private System.Windows.Forms.NumericUpDown spnCurrent;
        private System.Windows.Forms.Label lblPower;
        private System.Windows.Forms.NumericUpDown spnPower;
        private System.Windows.Forms.GroupBox grpTuning;
        private System.Windows.Forms.Label lblInductance;
        private System.Windows.Forms.NumericUpDown spnInductance;
        private System.Windows.Forms.Label lblResistance;
        private System.Windows.Forms.NumericUpDown spnResistance;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.NumericUpDown spnMaxSpeed;
        private System.Windows.Forms.Label lblPowerFactor;
        private System.Windows.Forms.NumericUpDown spnPowerFactor;
        private System.Windows.Forms.Label lblMaxSpeed;
        private System.Windows.Forms.Label lblOverloadTime;
        private System.Windows.Forms.NumericUpDown spnOverloadTime;
        private System.Windows.Forms.Label lblPeakCurrent;
        private System.Windows.Forms.NumericUpDown spnPeakCurrent;
    }
}
