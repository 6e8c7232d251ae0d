/*
 * Edits a servo motor's data in a modal dialog, working on a clone so the original changes only
 * when OK succeeds. On load, the fields are filled from the original motor. Several fields take
 * their allowed range from drive parameter info, and out-of-range stored values are clamped. Each
 * field's Leave handler copies its value into the clone. OK first moves focus to flush the edit in
 * progress, then validates the clone and fills in derived values, and only then calls Copy on the
 * original with the clone. Locked motors are shown read-only, and "Load from drive" fills the
 * clone and the fields from live drive parameters.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

using CTSoftInterop;

namespace MotorGrid
{
	/// <summary>
	/// Built with the motor to edit and a drive connection; the caller can read SetAsCurrent after
	/// the dialog closes.
	/// </summary>
	public class ServoDetails : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private MotorGrid.NumericTextUpDown spnResistance;
		private MotorGrid.NumericTextUpDown spnInductance;
		private System.Windows.Forms.Label lblResistance;
		private System.Windows.Forms.GroupBox grpTuning;
		private System.Windows.Forms.Label lblInductance;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblPoles;
		private MotorGrid.NumericTextUpDown spnPoles;
		private System.Windows.Forms.Label lblBaseSpeed;
		private MotorGrid.NumericTextUpDown spnBaseSpeed;
		private System.Windows.Forms.Label lblStallTorque;
		private MotorGrid.NumericTextUpDown spnStallTorque;
		private System.Windows.Forms.TextBox txtMotCode;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblPeakTorque;
		private MotorGrid.NumericTextUpDown spnPeakTorque;
		private MotorGrid.NumericTextUpDown spnMaxSpeed;
		private System.Windows.Forms.Label lblInertia;
		private MotorGrid.NumericTextUpDown spnInertia;
		private System.Windows.Forms.Label lblMaxSpeed;
		private System.Windows.Forms.Label lblBaseVolts;
		private System.Windows.Forms.TextBox txtMotDesc;
		private System.Windows.Forms.Label lblMotDesc;
		private System.Windows.Forms.Label lblMotorManufacturer;
		private System.Windows.Forms.TextBox txtMotManu;
		private MotorGrid.NumericTextUpDown spnBaseVolts;
		private System.Windows.Forms.Label lblRatedTorque;
		private MotorGrid.NumericTextUpDown spnRatedTorque;
		private System.Windows.Forms.Label lblPower;
		private System.Windows.Forms.GroupBox grpBasicMotData;
		private MotorGrid.NumericTextUpDown spnPower;
		private System.Windows.Forms.Label lblMotorCode;
		private System.Windows.Forms.GroupBox grpMotID;
		private System.Windows.Forms.Label lblKe;
		private MotorGrid.NumericTextUpDown spnKe;
		private System.Windows.Forms.Label lblKt;
		private MotorGrid.NumericTextUpDown spnKt;
		private System.Windows.Forms.Button btnGenerateDescription;
		private System.Windows.Forms.Label lblIrated;
		private MotorGrid.NumericTextUpDown spnIrated;
		private MotorGrid.NumericTextUpDown spnCogTorque;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private MotorGrid.NumericTextUpDown spnIpeak;
		private System.Windows.Forms.Label label3;
		private MotorGrid.NumericTextUpDown spnTTC;
		private System.Windows.Forms.CheckBox m_selected_checkBox;
		/// <summary>
		/// Motor handed in by the caller; this class reads it and changes it only through the Copy
		/// in btnOK_Click.
		/// </summary>
		private ServoMotor mMotor;
		/// <summary>
		/// Clone that receives every edit: Leave handlers, clamping in Load, derived values in
		/// ValidateValues, drive reads and description generation.
		/// </summary>
		private ServoMotor mScratchMotor;
		private System.Windows.Forms.Button btnLoadFromDrive;
		/// <summary>
		/// Drive used for range lookups in Min and Max and for direct reads in
		/// btnLoadFromDrive_Click.
		/// </summary>
		private ICTSoftDrive m_drive;

		/// <summary>
		/// Releases the designer-created container and its components before the base form cleans
		/// up.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServoDetails));
			this.lblResistance = new System.Windows.Forms.Label();
			this.grpTuning = new System.Windows.Forms.GroupBox();
			this.lblInductance = new System.Windows.Forms.Label();
			this.spnResistance = new MotorGrid.NumericTextUpDown();
			this.spnInductance = new MotorGrid.NumericTextUpDown();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblPoles = new System.Windows.Forms.Label();
			this.lblBaseSpeed = new System.Windows.Forms.Label();
			this.lblStallTorque = new System.Windows.Forms.Label();
			this.txtMotCode = new System.Windows.Forms.TextBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblPeakTorque = new System.Windows.Forms.Label();
			this.lblInertia = new System.Windows.Forms.Label();
			this.lblMaxSpeed = new System.Windows.Forms.Label();
			this.lblBaseVolts = new System.Windows.Forms.Label();
			this.txtMotDesc = new System.Windows.Forms.TextBox();
			this.lblMotDesc = new System.Windows.Forms.Label();
			this.lblMotorManufacturer = new System.Windows.Forms.Label();
			this.txtMotManu = new System.Windows.Forms.TextBox();
			this.lblRatedTorque = new System.Windows.Forms.Label();
			this.lblPower = new System.Windows.Forms.Label();
			this.grpBasicMotData = new System.Windows.Forms.GroupBox();
			this.btnLoadFromDrive = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.spnTTC = new MotorGrid.NumericTextUpDown();
			this.spnCogTorque = new MotorGrid.NumericTextUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.spnIpeak = new MotorGrid.NumericTextUpDown();
			this.lblIrated = new System.Windows.Forms.Label();
			this.spnIrated = new MotorGrid.NumericTextUpDown();
			this.lblKe = new System.Windows.Forms.Label();
			this.spnKe = new MotorGrid.NumericTextUpDown();
			this.lblKt = new System.Windows.Forms.Label();
			this.spnKt = new MotorGrid.NumericTextUpDown();
			this.spnInertia = new MotorGrid.NumericTextUpDown();
			this.spnPeakTorque = new MotorGrid.NumericTextUpDown();
			this.spnMaxSpeed = new MotorGrid.NumericTextUpDown();
			this.spnStallTorque = new MotorGrid.NumericTextUpDown();
			this.spnBaseVolts = new MotorGrid.NumericTextUpDown();
			this.spnRatedTorque = new MotorGrid.NumericTextUpDown();
			this.spnPower = new MotorGrid.NumericTextUpDown();
			this.spnPoles = new MotorGrid.NumericTextUpDown();
			this.spnBaseSpeed = new MotorGrid.NumericTextUpDown();
			this.lblMotorCode = new System.Windows.Forms.Label();
			this.grpMotID = new System.Windows.Forms.GroupBox();
			this.btnGenerateDescription = new System.Windows.Forms.Button();
			this.m_selected_checkBox = new System.Windows.Forms.CheckBox();
			this.grpTuning.SuspendLayout();
			this.grpBasicMotData.SuspendLayout();
			this.grpMotID.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblResistance
			// 
			resources.ApplyResources(this.lblResistance, "lblResistance");
			this.lblResistance.Name = "lblResistance";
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
			this.spnResistance.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
			resources.ApplyResources(this.spnResistance, "spnResistance");
			this.spnResistance.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.spnResistance.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnResistance.Name = "spnResistance";
			this.spnResistance.OverlayText = "undefined";
			this.spnResistance.OverlayValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnResistance.ReadOnly = false;
			this.spnResistance.ThousandsSeparator = false;
			this.spnResistance.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.spnResistance.Leave += new System.EventHandler(this.spnResistance_Leave);
			// 
			// spnInductance
			// 
			this.spnInductance.DecimalPlaces = 2;
			this.spnInductance.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
			resources.ApplyResources(this.spnInductance, "spnInductance");
			this.spnInductance.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.spnInductance.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnInductance.Name = "spnInductance";
			this.spnInductance.OverlayText = "undefined";
			this.spnInductance.OverlayValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnInductance.ReadOnly = false;
			this.spnInductance.ThousandsSeparator = false;
			this.spnInductance.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
			this.spnInductance.Leave += new System.EventHandler(this.spnInductance_Leave);
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblPoles
			// 
			resources.ApplyResources(this.lblPoles, "lblPoles");
			this.lblPoles.Name = "lblPoles";
			// 
			// lblBaseSpeed
			// 
			resources.ApplyResources(this.lblBaseSpeed, "lblBaseSpeed");
			this.lblBaseSpeed.Name = "lblBaseSpeed";
			// 
			// lblStallTorque
			// 
			resources.ApplyResources(this.lblStallTorque, "lblStallTorque");
			this.lblStallTorque.Name = "lblStallTorque";
			// 
			// txtMotCode
			// 
			resources.ApplyResources(this.txtMotCode, "txtMotCode");
			this.txtMotCode.Name = "txtMotCode";
			this.txtMotCode.Leave += new System.EventHandler(this.txtMotCode_Leave);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblPeakTorque
			// 
			resources.ApplyResources(this.lblPeakTorque, "lblPeakTorque");
			this.lblPeakTorque.Name = "lblPeakTorque";
			// 
			// lblInertia
			// 
			resources.ApplyResources(this.lblInertia, "lblInertia");
			this.lblInertia.Name = "lblInertia";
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
			// txtMotDesc
			// 
			resources.ApplyResources(this.txtMotDesc, "txtMotDesc");
			this.txtMotDesc.Name = "txtMotDesc";
			this.txtMotDesc.Leave += new System.EventHandler(this.txtMotDesc_Leave);
			// 
			// lblMotDesc
			// 
			resources.ApplyResources(this.lblMotDesc, "lblMotDesc");
			this.lblMotDesc.Name = "lblMotDesc";
			// 
			// lblMotorManufacturer
			// 
			resources.ApplyResources(this.lblMotorManufacturer, "lblMotorManufacturer");
			this.lblMotorManufacturer.Name = "lblMotorManufacturer";
			// 
			// txtMotManu
			// 
			resources.ApplyResources(this.txtMotManu, "txtMotManu");
			this.txtMotManu.Name = "txtMotManu";
			this.txtMotManu.Leave += new System.EventHandler(this.txtMotManu_Leave);
			// 
			// lblRatedTorque
			// 
			resources.ApplyResources(this.lblRatedTorque, "lblRatedTorque");
			this.lblRatedTorque.Name = "lblRatedTorque";
			// 
			// lblPower
			// 
			resources.ApplyResources(this.lblPower, "lblPower");
			this.lblPower.Name = "lblPower";
			// 
			// grpBasicMotData
			// 
			this.grpBasicMotData.Controls.Add(this.btnLoadFromDrive);
			this.grpBasicMotData.Controls.Add(this.label3);
			this.grpBasicMotData.Controls.Add(this.spnTTC);
			this.grpBasicMotData.Controls.Add(this.spnCogTorque);
			this.grpBasicMotData.Controls.Add(this.label2);
			this.grpBasicMotData.Controls.Add(this.label1);
			this.grpBasicMotData.Controls.Add(this.spnIpeak);
			this.grpBasicMotData.Controls.Add(this.lblIrated);
			this.grpBasicMotData.Controls.Add(this.spnIrated);
			this.grpBasicMotData.Controls.Add(this.lblKe);
			this.grpBasicMotData.Controls.Add(this.spnKe);
			this.grpBasicMotData.Controls.Add(this.lblKt);
			this.grpBasicMotData.Controls.Add(this.spnKt);
			this.grpBasicMotData.Controls.Add(this.spnInertia);
			this.grpBasicMotData.Controls.Add(this.lblInertia);
			this.grpBasicMotData.Controls.Add(this.lblPeakTorque);
			this.grpBasicMotData.Controls.Add(this.spnPeakTorque);
			this.grpBasicMotData.Controls.Add(this.spnMaxSpeed);
			this.grpBasicMotData.Controls.Add(this.spnStallTorque);
			this.grpBasicMotData.Controls.Add(this.lblStallTorque);
			this.grpBasicMotData.Controls.Add(this.lblMaxSpeed);
			this.grpBasicMotData.Controls.Add(this.lblBaseVolts);
			this.grpBasicMotData.Controls.Add(this.spnBaseVolts);
			this.grpBasicMotData.Controls.Add(this.lblRatedTorque);
			this.grpBasicMotData.Controls.Add(this.spnRatedTorque);
			this.grpBasicMotData.Controls.Add(this.lblPower);
			this.grpBasicMotData.Controls.Add(this.spnPower);
			this.grpBasicMotData.Controls.Add(this.lblPoles);
			this.grpBasicMotData.Controls.Add(this.spnPoles);
			this.grpBasicMotData.Controls.Add(this.lblBaseSpeed);
			this.grpBasicMotData.Controls.Add(this.spnBaseSpeed);
			resources.ApplyResources(this.grpBasicMotData, "grpBasicMotData");
			this.grpBasicMotData.Name = "grpBasicMotData";
			this.grpBasicMotData.TabStop = false;
			// 
			// btnLoadFromDrive
			// 
			resources.ApplyResources(this.btnLoadFromDrive, "btnLoadFromDrive");
			this.btnLoadFromDrive.Name = "btnLoadFromDrive";
			this.btnLoadFromDrive.UseVisualStyleBackColor = true;
			this.btnLoadFromDrive.Click += new System.EventHandler(this.btnLoadFromDrive_Click);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// spnTTC
			// 
			this.spnTTC.DecimalPlaces = 1;
			this.spnTTC.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
			resources.ApplyResources(this.spnTTC, "spnTTC");
			this.spnTTC.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
			this.spnTTC.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnTTC.Name = "spnTTC";
			this.spnTTC.OverlayText = "undefined";
			this.spnTTC.OverlayValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnTTC.ReadOnly = false;
			this.spnTTC.ThousandsSeparator = false;
			this.spnTTC.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnTTC.Leave += new System.EventHandler(this.spnTTC_Leave);
			// 
			// spnCogTorque
			// 
			this.spnCogTorque.DecimalPlaces = 1;
			this.spnCogTorque.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.spnCogTorque, "spnCogTorque");
			this.spnCogTorque.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.spnCogTorque.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnCogTorque.Name = "spnCogTorque";
			this.spnCogTorque.OverlayText = "undefined";
			this.spnCogTorque.OverlayValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnCogTorque.ReadOnly = false;
			this.spnCogTorque.ThousandsSeparator = false;
			this.spnCogTorque.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.spnCogTorque.Leave += new System.EventHandler(this.spnCogTorque_Leave);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// spnIpeak
			// 
			this.spnIpeak.DecimalPlaces = 2;
			this.spnIpeak.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
			resources.ApplyResources(this.spnIpeak, "spnIpeak");
			this.spnIpeak.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.spnIpeak.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnIpeak.Name = "spnIpeak";
			this.spnIpeak.OverlayText = "undefined";
			this.spnIpeak.OverlayValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnIpeak.ReadOnly = false;
			this.spnIpeak.ThousandsSeparator = false;
			this.spnIpeak.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnIpeak.Leave += new System.EventHandler(this.spnIpeak_Leave);
			// 
			// lblIrated
			// 
			resources.ApplyResources(this.lblIrated, "lblIrated");
			this.lblIrated.Name = "lblIrated";
			// 
			// spnIrated
			// 
			this.spnIrated.DecimalPlaces = 2;
			this.spnIrated.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
			resources.ApplyResources(this.spnIrated, "spnIrated");
			this.spnIrated.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.spnIrated.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnIrated.Name = "spnIrated";
			this.spnIrated.OverlayText = "undefined";
			this.spnIrated.OverlayValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnIrated.ReadOnly = false;
			this.spnIrated.ThousandsSeparator = false;
			this.spnIrated.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnIrated.Leave += new System.EventHandler(this.spnIrated_Leave);
			// 
			// lblKe
			// 
			resources.ApplyResources(this.lblKe, "lblKe");
			this.lblKe.Name = "lblKe";
			// 
			// spnKe
			// 
			this.spnKe.DecimalPlaces = 0;
			this.spnKe.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
			resources.ApplyResources(this.spnKe, "spnKe");
			this.spnKe.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.spnKe.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnKe.Name = "spnKe";
			this.spnKe.OverlayText = "undefined";
			this.spnKe.OverlayValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnKe.ReadOnly = false;
			this.spnKe.ThousandsSeparator = false;
			this.spnKe.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.spnKe.Leave += new System.EventHandler(this.spnKe_Leave);
			// 
			// lblKt
			// 
			resources.ApplyResources(this.lblKt, "lblKt");
			this.lblKt.Name = "lblKt";
			// 
			// spnKt
			// 
			this.spnKt.DecimalPlaces = 2;
			this.spnKt.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
			resources.ApplyResources(this.spnKt, "spnKt");
			this.spnKt.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.spnKt.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnKt.Name = "spnKt";
			this.spnKt.OverlayText = "undefined";
			this.spnKt.OverlayValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnKt.ReadOnly = false;
			this.spnKt.ThousandsSeparator = false;
			this.spnKt.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spnKt.Leave += new System.EventHandler(this.spnKt_Leave);
			// 
			// spnInertia
			// 
			this.spnInertia.DecimalPlaces = 5;
			this.spnInertia.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			resources.ApplyResources(this.spnInertia, "spnInertia");
			this.spnInertia.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.spnInertia.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnInertia.Name = "spnInertia";
			this.spnInertia.OverlayText = "undefined";
			this.spnInertia.OverlayValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnInertia.ReadOnly = false;
			this.spnInertia.ThousandsSeparator = false;
			this.spnInertia.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spnInertia.Leave += new System.EventHandler(this.spnInertia_Leave);
			// 
			// spnPeakTorque
			// 
			this.spnPeakTorque.DecimalPlaces = 1;
			this.spnPeakTorque.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.spnPeakTorque, "spnPeakTorque");
			this.spnPeakTorque.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.spnPeakTorque.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnPeakTorque.Name = "spnPeakTorque";
			this.spnPeakTorque.OverlayText = "undefined";
			this.spnPeakTorque.OverlayValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnPeakTorque.ReadOnly = false;
			this.spnPeakTorque.ThousandsSeparator = false;
			this.spnPeakTorque.Value = new decimal(new int[] {
            7,
            0,
            0,
            65536});
			this.spnPeakTorque.Leave += new System.EventHandler(this.spnPeakTorque_Leave);
			// 
			// spnMaxSpeed
			// 
			this.spnMaxSpeed.DecimalPlaces = 0;
			this.spnMaxSpeed.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
			resources.ApplyResources(this.spnMaxSpeed, "spnMaxSpeed");
			this.spnMaxSpeed.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
			this.spnMaxSpeed.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnMaxSpeed.Name = "spnMaxSpeed";
			this.spnMaxSpeed.OverlayText = "undefined";
			this.spnMaxSpeed.OverlayValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnMaxSpeed.ReadOnly = false;
			this.spnMaxSpeed.ThousandsSeparator = true;
			this.spnMaxSpeed.Value = new decimal(new int[] {
            1450,
            0,
            0,
            0});
			this.spnMaxSpeed.Leave += new System.EventHandler(this.spnMaxSpeed_Leave);
			// 
			// spnStallTorque
			// 
			this.spnStallTorque.DecimalPlaces = 1;
			this.spnStallTorque.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.spnStallTorque, "spnStallTorque");
			this.spnStallTorque.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.spnStallTorque.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnStallTorque.Name = "spnStallTorque";
			this.spnStallTorque.OverlayText = "undefined";
			this.spnStallTorque.OverlayValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnStallTorque.ReadOnly = false;
			this.spnStallTorque.ThousandsSeparator = false;
			this.spnStallTorque.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.spnStallTorque.Leave += new System.EventHandler(this.spnStallTorque_Leave);
			// 
			// spnBaseVolts
			// 
			this.spnBaseVolts.DecimalPlaces = 0;
			this.spnBaseVolts.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
			resources.ApplyResources(this.spnBaseVolts, "spnBaseVolts");
			this.spnBaseVolts.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.spnBaseVolts.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnBaseVolts.Name = "spnBaseVolts";
			this.spnBaseVolts.OverlayText = "undefined";
			this.spnBaseVolts.OverlayValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnBaseVolts.ReadOnly = false;
			this.spnBaseVolts.ThousandsSeparator = false;
			this.spnBaseVolts.Value = new decimal(new int[] {
            400,
            0,
            0,
            0});
			this.spnBaseVolts.Leave += new System.EventHandler(this.spnBaseVolts_Leave);
			// 
			// spnRatedTorque
			// 
			this.spnRatedTorque.DecimalPlaces = 1;
			this.spnRatedTorque.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.spnRatedTorque, "spnRatedTorque");
			this.spnRatedTorque.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.spnRatedTorque.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnRatedTorque.Name = "spnRatedTorque";
			this.spnRatedTorque.OverlayText = "undefined";
			this.spnRatedTorque.OverlayValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnRatedTorque.ReadOnly = false;
			this.spnRatedTorque.ThousandsSeparator = false;
			this.spnRatedTorque.Value = new decimal(new int[] {
            7,
            0,
            0,
            65536});
			this.spnRatedTorque.Leave += new System.EventHandler(this.spnRatedTorque_Leave);
			// 
			// spnPower
			// 
			this.spnPower.DecimalPlaces = 2;
			this.spnPower.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
			resources.ApplyResources(this.spnPower, "spnPower");
			this.spnPower.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.spnPower.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnPower.Name = "spnPower";
			this.spnPower.OverlayText = "undefined";
			this.spnPower.OverlayValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnPower.ReadOnly = false;
			this.spnPower.ThousandsSeparator = false;
			this.spnPower.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spnPower.Leave += new System.EventHandler(this.spnPower_Leave);
			// 
			// spnPoles
			// 
			this.spnPoles.DecimalPlaces = 0;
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
			this.spnPoles.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnPoles.Name = "spnPoles";
			this.spnPoles.OverlayText = "undefined";
			this.spnPoles.OverlayValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnPoles.ReadOnly = false;
			this.spnPoles.ThousandsSeparator = false;
			this.spnPoles.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.spnPoles.Leave += new System.EventHandler(this.spnPoles_Leave);
			// 
			// spnBaseSpeed
			// 
			this.spnBaseSpeed.DecimalPlaces = 0;
			this.spnBaseSpeed.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
			resources.ApplyResources(this.spnBaseSpeed, "spnBaseSpeed");
			this.spnBaseSpeed.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
			this.spnBaseSpeed.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnBaseSpeed.Name = "spnBaseSpeed";
			this.spnBaseSpeed.OverlayText = "undefined";
			this.spnBaseSpeed.OverlayValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spnBaseSpeed.ReadOnly = false;
			this.spnBaseSpeed.ThousandsSeparator = true;
			this.spnBaseSpeed.Value = new decimal(new int[] {
            1450,
            0,
            0,
            0});
			this.spnBaseSpeed.Leave += new System.EventHandler(this.spnBaseSpeed_Leave);
			// 
			// lblMotorCode
			// 
			resources.ApplyResources(this.lblMotorCode, "lblMotorCode");
			this.lblMotorCode.Name = "lblMotorCode";
			// 
			// grpMotID
			// 
			this.grpMotID.Controls.Add(this.btnGenerateDescription);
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
			// btnGenerateDescription
			// 
			resources.ApplyResources(this.btnGenerateDescription, "btnGenerateDescription");
			this.btnGenerateDescription.Name = "btnGenerateDescription";
			this.btnGenerateDescription.UseVisualStyleBackColor = true;
			this.btnGenerateDescription.Click += new System.EventHandler(this.btnGenerateDescription_Click);
			// 
			// m_selected_checkBox
			// 
			resources.ApplyResources(this.m_selected_checkBox, "m_selected_checkBox");
			this.m_selected_checkBox.Name = "m_selected_checkBox";
			this.m_selected_checkBox.UseVisualStyleBackColor = true;
			// 
			// ServoDetails
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.m_selected_checkBox);
			this.Controls.Add(this.grpTuning);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.grpBasicMotData);
			this.Controls.Add(this.grpMotID);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ServoDetails";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.ServoDetails_Load);
			this.grpTuning.ResumeLayout(false);
			this.grpTuning.PerformLayout();
			this.grpBasicMotData.ResumeLayout(false);
			this.grpBasicMotData.PerformLayout();
			this.grpMotID.ResumeLayout(false);
			this.grpMotID.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The motor must be a ServoMotor: it is cast with 'as' and the result is asserted, because
		/// the rest of the dialog works only through ServoMotor members.
		/// </summary>
		public ServoDetails(ACMotor motor, ICTSoftDrive drive)
		{
			Trace.Assert(motor != null, "bad motor parameter");
			InitializeComponent();
			m_drive = drive;
			Trace.Assert(m_drive != null, "bad drive");
			mMotor = motor as ServoMotor;
			Trace.Assert(mMotor != null, "motor not a ServoMotor");
			// Cloning here, before any field is shown, keeps every edit away from the original
			// until OK copies the clone back.
			mScratchMotor = (ServoMotor)mMotor.Clone();
			Trace.Assert(mScratchMotor != null, "scratch motor bad");
			// Starts as Cancel; only btnOK_Click sets OK.
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Asserting accessor used by Min and Max; btnLoadFromDrive_Click reads m_drive directly
		/// instead.
		/// </summary>
		private ICTSoftDrive Drive
		{
			get
			{
				Trace.Assert(m_drive != null, "bad drive");
				return m_drive;
			}
		}

		/// <summary> Return the minimum parameter value</summary>
		private double Min(int menu_no, int param_no)
		{
			// Asks the drive for the parameter's info by menu and parameter number. A result other
			// than NoError throws a LocalException, and the catch wraps that in a second
			// LocalException with the first as the inner exception. So every failure reaches the
			// caller as a LocalException naming the menu and parameter, for example "menu 5, param
			// 7".
			ParameterInfo info = new ParameterInfo(menu_no, param_no);
			double ret_val = 0.0;
			try
			{
				ParamResult result = Drive.GetParameterInfo(ref info);
				ret_val = info.MinValue;
				if (result != ParamResult.NoError)
				{
					throw new LocalException(MotorGrid.Properties.Resources.DriveReadError + result.ToString()
						+ ", menu " + menu_no + ", param " + param_no + ")",
						EventLogEntryType.Error);
				}
			}
			catch (Exception ex)
			{
				throw new LocalException(MotorGrid.Properties.Resources.DriveReadError + "(menu " + menu_no
					+ ", param " + param_no + ")",
					EventLogEntryType.Error, ex);
			}
			return ret_val;
		}

		/// <summary> Return the maximum parameter value</summary>
		private double Max(int menu_no, int param_no)
		{
			// Same lookup as Min but returns MaxValue; the same error wrapping applies.
			ParameterInfo info = new ParameterInfo(menu_no, param_no);
			double ret_val = 0.0;
			try
			{
				ParamResult result = Drive.GetParameterInfo(ref info);
				ret_val = info.MaxValue;
				if (result != ParamResult.NoError)
				{
					throw new LocalException(MotorGrid.Properties.Resources.DriveReadError + result.ToString()
						+ ", menu " + menu_no + ", param " + param_no + ")",
						EventLogEntryType.Error);
				}
			}
			catch (Exception ex)
			{
				throw new LocalException(MotorGrid.Properties.Resources.DriveReadError + "(menu " + menu_no
					+ ", param " + param_no + ")",
					EventLogEntryType.Error, ex);
			}
			return ret_val;
		}

		private void ServoDetails_Load(object sender, System.EventArgs e)
		{
			if (mMotor != null)
			{
				txtMotCode.Text = mMotor.Code;
				txtMotManu.Text = mMotor.Manufacturer;
				txtMotDesc.Text = mMotor.Description;
				// One try covers all the drive-bounded fields. If a range lookup throws, the rest
				// of this block is skipped and those fields keep their designer ranges and values.
				// A message is shown, and the standard fields below are still filled.
				try
				{
					// initialse any parameters for which we have to ask the drive
					spnIrated.Minimum = (decimal)Min(5, 7);
					// The rated current upper bound is fixed at 1000 here, not read from the
					// drive.
					spnIrated.Maximum = 1000;
					// An out-of-range stored value is clamped on screen with a warning, and the
					// field's Leave handler gives the scratch motor the clamped value, so OK saves
					// what is shown.
					if ((decimal)mMotor.Icont < spnIrated.Minimum)
					{
						MessageBox.Show(MotorGrid.Properties.Resources.CurrentInc);
						spnIrated.Value = spnIrated.Minimum;
						spnIrated_Leave(this, EventArgs.Empty);
					}
					else if ((decimal)mMotor.Icont > spnIrated.Maximum)
					{
						MessageBox.Show(MotorGrid.Properties.Resources.CurrentDec);
						spnIrated.Value = spnIrated.Maximum;
						spnIrated_Leave(this, EventArgs.Empty);
					}
					else
					{
						spnIrated.Value = (decimal)mMotor.Icont;
					}
					// Base speed takes both bounds from drive parameter 5,8, the same parameter
					// btnLoadFromDrive_Click reads.
					spnBaseSpeed.Minimum = (decimal)Min(5, 8);
					spnBaseSpeed.Maximum = (decimal)Max(5, 8);
					if (mMotor.BaseSpeed < spnBaseSpeed.Minimum)
					{
						MessageBox.Show(MotorGrid.Properties.Resources.RatedSpeedInc);
						spnBaseSpeed.Value = spnBaseSpeed.Minimum;
						spnBaseSpeed_Leave(this, EventArgs.Empty);
					}
					else if (mMotor.BaseSpeed > spnBaseSpeed.Maximum)
					{
						MessageBox.Show(MotorGrid.Properties.Resources.RatedSpeedDec);
						spnBaseSpeed.Value = spnBaseSpeed.Maximum;
						spnBaseSpeed_Leave(this, EventArgs.Empty);
					}
					else
					{
						spnBaseSpeed.Value = mMotor.BaseSpeed;
					}
					spnBaseVolts.Minimum = (decimal)Min(5, 9);
					// Like rated current, only the lower bound of base volts comes from the drive.
					spnBaseVolts.Maximum = 1000;
					if (mMotor.BaseVolts < spnBaseVolts.Minimum)
					{
						MessageBox.Show(MotorGrid.Properties.Resources.RatedVoltageInc);
						spnBaseVolts.Value = spnBaseVolts.Minimum;
						spnBaseVolts_Leave(this, EventArgs.Empty);
					}
					else if (mMotor.BaseVolts > spnBaseVolts.Maximum)
					{
						MessageBox.Show(MotorGrid.Properties.Resources.RatedVoltageDec);
						spnBaseVolts.Value = spnBaseVolts.Maximum;
						spnBaseVolts_Leave(this, EventArgs.Empty);
					}
					else
					{
						spnBaseVolts.Value = mMotor.BaseVolts;
					}
					// The drive parameter counts pole pairs while the field shows poles, so both
					// bounds are doubled: a drive range of 1 to 16 gives 2 to 32 in the field.
					spnPoles.Minimum = (decimal)Min(5, 11) * 2;
					spnPoles.Maximum = (decimal)Max(5, 11) * 2;
					if (mMotor.Poles < spnPoles.Minimum)
					{
						MessageBox.Show(MotorGrid.Properties.Resources.NumPolesInc);
						spnPoles.Value = spnPoles.Minimum;
						spnPoles_Leave(this, EventArgs.Empty);
					}
					else if (mMotor.Poles > spnPoles.Maximum)
					{
						MessageBox.Show(MotorGrid.Properties.Resources.NumPolesDec);
						spnPoles.Value = spnPoles.Maximum;
						spnPoles_Leave(this, EventArgs.Empty);
					}
					else
					{
						spnPoles.Value = mMotor.Poles;
					}
					// Kt and Ke bounds come from parameters 5,32 and 5,33, matching the reads in
					// btnLoadFromDrive_Click.
					spnKt.Minimum = (decimal)Min(5, 32);
					spnKt.Maximum = (decimal)Max(5, 32);
					if ((decimal)mMotor.Kt < spnKt.Minimum)
					{
						MessageBox.Show(MotorGrid.Properties.Resources.KtInc);
						spnKt.Value = spnKt.Minimum;
						spnKt_Leave(this, EventArgs.Empty);
					}
					else if ((decimal)mMotor.Kt > spnKt.Maximum)
					{
						MessageBox.Show(MotorGrid.Properties.Resources.KtDec);
						spnKt.Value = spnKt.Maximum;
						spnKt_Leave(this, EventArgs.Empty);
					}
					else
					{
						spnKt.Value = (decimal)mMotor.Kt;
					}
					spnKe.Minimum = (decimal)Min(5, 33);
					spnKe.Maximum = (decimal)Max(5, 33);
					if ((decimal)mMotor.Ke < spnKe.Minimum)
					{
						MessageBox.Show(MotorGrid.Properties.Resources.KeInc);
						spnKe.Value = spnKe.Minimum;
						spnKe_Leave(this, EventArgs.Empty);
					}
					else if ((decimal)mMotor.Ke > spnKe.Maximum)
					{
						MessageBox.Show(MotorGrid.Properties.Resources.KeDec);
						spnKe.Value = spnKe.Maximum;
						spnKe_Leave(this, EventArgs.Empty);
					}
					else
					{
						spnKe.Value = (decimal)mMotor.Ke;
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(MotorGrid.Properties.Resources.ParamInfoError + ex.Message);
				}
				// now init all standard ones
				spnInertia.Value = (decimal)mMotor.Inertia;
				spnPower.Value = (decimal)mMotor.Power;
				spnStallTorque.Value = (decimal)mMotor.Tstall;
				spnCogTorque.Value = (decimal)mMotor.Tcog;
				spnPeakTorque.Value = (decimal)mMotor.Tpeak;
				spnRatedTorque.Value = (decimal)mMotor.Trated;
				spnInductance.Value = (decimal)mMotor.StatorInductance;
				spnResistance.Value = (decimal)mMotor.StatorResistance;
				spnMaxSpeed.Value = mMotor.MaxSpeed;
				spnIpeak.Value = (decimal)mMotor.Ipeak;
				spnTTC.Value = (decimal)mMotor.ThermTimeConst;
				// run them read only...
				txtMotCode.ReadOnly = mMotor.Locked;
				txtMotManu.ReadOnly = mMotor.Locked;
				txtMotDesc.ReadOnly = mMotor.Locked;
				spnBaseSpeed.ReadOnly = mMotor.Locked;
				spnMaxSpeed.ReadOnly = mMotor.Locked;
				spnBaseVolts.ReadOnly = mMotor.Locked;
				spnPoles.ReadOnly = mMotor.Locked;
				spnInertia.ReadOnly = mMotor.Locked;
				spnKe.ReadOnly = mMotor.Locked;
				spnPower.ReadOnly = mMotor.Locked;
				spnStallTorque.ReadOnly = mMotor.Locked;
				spnPeakTorque.ReadOnly = mMotor.Locked;
				spnRatedTorque.ReadOnly = mMotor.Locked;
				spnKt.ReadOnly = mMotor.Locked;
				spnInductance.ReadOnly = mMotor.Locked;
				spnResistance.ReadOnly = mMotor.Locked;
				spnIrated.ReadOnly = mMotor.Locked;
				spnIpeak.ReadOnly = mMotor.Locked;
				spnTTC.ReadOnly = mMotor.Locked;
				spnCogTorque.ReadOnly = mMotor.Locked;
				btnGenerateDescription.Enabled = !mMotor.Locked;
				btnOK.Visible = !mMotor.Locked;
				btnCancel.Text = mMotor.Locked ? "Close" : "Cancel";
			}
		}


		/// <summary>Check that the parameters given are as complete and consistent
		/// as possible, and prevent the dialog from closing if not.  This is
		/// designed to catch mistakes on the user's part, not replace MotorWiz
		/// validation</summary>
		private bool ValidateValues()
		{
			bool ret_val = true;
			try
			{
				// A missing base voltage is derived as BaseSpeed/1000 × Ke × 1.15, truncated:
				// speed 3000 and Ke 98 give 3 × 98 × 1.15 = 338.1, so 338. If the result is out of
				// range, it is clamped with a warning and false is returned so the user sees the
				// change. The clone takes the shown value in every case.
				if ((mScratchMotor.BaseVolts == 0) && (mScratchMotor.Ke > 0) && (mScratchMotor.BaseSpeed > 0))
				{
					int basevolts = (int)(((double)mScratchMotor.BaseSpeed / 1000)
						* mScratchMotor.Ke * 1.15);
					if ((decimal)basevolts < spnBaseVolts.Minimum)
					{
						MessageBox.Show(MotorGrid.Properties.Resources.RatedVoltageInc);
						spnBaseVolts.Value = spnBaseVolts.Minimum;
						ret_val = false;
					}
					else if ((decimal)basevolts > spnBaseVolts.Maximum)
					{
						MessageBox.Show(MotorGrid.Properties.Resources.RatedVoltageDec);
						spnBaseVolts.Value = spnBaseVolts.Maximum;
						ret_val = false;
					}
					else
					{
						spnBaseVolts.Value = basevolts;
					}
					// update scratch motor as well
					mScratchMotor.BaseVolts = (int)spnBaseVolts.Value;
				}
				// A missing continuous current is derived as Trated / Kt: 6.0 / 1.5 gives 4.0.
				// Clamping follows the same rule as base volts.
				if ((mScratchMotor.Icont == 0) && (mScratchMotor.Kt > 0) && (mScratchMotor.Trated > 0))
				{
					double icont = (double)mScratchMotor.Trated / mScratchMotor.Kt;
					if ((decimal)icont < spnIrated.Minimum)
					{
						MessageBox.Show(MotorGrid.Properties.Resources.CurrentInc);
						spnIrated.Value = spnIrated.Minimum;
						ret_val = false;
					}
					else if ((decimal)icont > spnIrated.Maximum)
					{
						MessageBox.Show(MotorGrid.Properties.Resources.CurrentDec);
						spnIrated.Value = spnIrated.Maximum;
						ret_val = false;
					}
					else
					{
						spnIrated.Value = (decimal)icont;
					}
					// update scratch motor as well
					mScratchMotor.Icont = (double)spnIrated.Value;
				}
				// An else-if chain, so each OK press reports only the first missing or bad value,
				// in this order: Ke, speed, poles, even poles, current, Kt, code, manufacturer.
				if (mScratchMotor.Ke == 0)
				{
					MessageBox.Show(MotorGrid.Properties.Resources.KeReq,
						Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					ret_val = false;
				}
				else if (mScratchMotor.BaseSpeed == 0)
				{
					MessageBox.Show(MotorGrid.Properties.Resources.SpeedReq,
						Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					ret_val = false;
				}
				else if (mScratchMotor.Poles == 0)
				{
					MessageBox.Show(MotorGrid.Properties.Resources.NumPolesReq,
						Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					ret_val = false;
				}
				else if (mScratchMotor.Poles % 2 != 0)
				{
					MessageBox.Show(MotorGrid.Properties.Resources.NumPolesEven,
						Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					ret_val = false;
				}
				else if (mScratchMotor.Icont == 0)
				{
					MessageBox.Show(MotorGrid.Properties.Resources.CurrentReq,
						Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					ret_val = false;
				}
				else if (mScratchMotor.Kt == 0)
				{
					MessageBox.Show(MotorGrid.Properties.Resources.KtReq,
						Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					ret_val = false;
				}
				else if (mScratchMotor.Code.Length == 0)
				{
					MessageBox.Show(MotorGrid.Properties.Resources.MotorCodeReq,
						Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					ret_val = false;
				}
				else if (mScratchMotor.Manufacturer.Length == 0)
				{
					MessageBox.Show(MotorGrid.Properties.Resources.ManufacturerReq,
						Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					ret_val = false;
				}
				else if ((mScratchMotor.Description == mMotor.Description) &&
					(mMotor.Description == mMotor.ToString()) &&
					(mScratchMotor.Description != mScratchMotor.ToString()))
				{
					// Reached when the user left the description as it was, the original's
					// description was its own generated text, and the clone's generated text now
					// differs. The description is regenerated to match the edited data, and
					// validation still passes.
					btnGenerateDescription_Click(this, EventArgs.Empty);
				}
			}
			catch (Exception ex)
			{
				// Any exception from the steps above is shown as a warning and keeps the dialog
				// open.
				MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				ret_val = false;
			}
			return ret_val;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Enter presses this button without leaving the field being edited; taking the focus
			// runs that field's Leave handler first.
			btnOK.Focus();
			// On failed validation the dialog stays open with DialogResult still Cancel; any
			// clamped or derived values are already in both the fields and the clone.
			if ((mScratchMotor != null) && (mMotor != null))
			{
				if (!ValidateValues())
				{
					return;
				}
				// Only reached after validation passes, so the original receives the clone's data
				// only when it is complete.
				mMotor.Copy(mScratchMotor);
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Backed directly by the checkbox with no field of its own, so its value is still readable
		/// after the dialog closes.
		/// </summary>
		public bool SetAsCurrent
		{
			set
			{
				m_selected_checkBox.Checked = value;
			}
			get
			{
				return m_selected_checkBox.Checked;
			}
		}

		/// <summary>
		/// Write-only; enables or disables the checkbox without changing its state.
		/// </summary>
		public bool SetAsCurrentEnabled
		{
			set
			{
				m_selected_checkBox.Enabled = value;
			}
		}

		/// <summary>
		/// Leaves the original motor as it was; the clone's edits are simply dropped.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Each Leave handler copies one field into the clone. Load also calls some of them
		/// directly after clamping, so they do not depend only on focus changes.
		/// </summary>
		private void spnBaseSpeed_Leave(object sender, System.EventArgs e)
		{
			if (mScratchMotor != null)
			{
				// Convert.ToInt32 on a decimal rounds to the nearest integer, with halves going to
				// even: 1450.5 becomes 1450.
				mScratchMotor.BaseSpeed = Convert.ToInt32(spnBaseSpeed.Value);
			}
		}

		private void spnMaxSpeed_Leave(object sender, System.EventArgs e)
		{
			if (mScratchMotor != null)
			{
				mScratchMotor.MaxSpeed = Convert.ToInt32(spnMaxSpeed.Value);
			}
		}


		private void spnBaseVolts_Leave(object sender, System.EventArgs e)
		{
			if (mScratchMotor != null)
			{
				mScratchMotor.BaseVolts = Convert.ToInt32(spnBaseVolts.Value);
			}
		}

		/// <summary>
		/// Text is stored as typed; an empty code is rejected later by ValidateValues.
		/// </summary>
		private void txtMotCode_Leave(object sender, System.EventArgs e)
		{
			if (mScratchMotor != null)
			{
				mScratchMotor.Code = txtMotCode.Text;
			}
		}

		private void txtMotManu_Leave(object sender, System.EventArgs e)
		{
			if (mScratchMotor != null)
			{
				mScratchMotor.Manufacturer = txtMotManu.Text;
			}
		}

		/// <summary>
		/// A typed description stored here is what ValidateValues compares against the original
		/// when deciding whether to regenerate it.
		/// </summary>
		private void txtMotDesc_Leave(object sender, System.EventArgs e)
		{
			if (mScratchMotor != null)
			{
				mScratchMotor.Description = txtMotDesc.Text;
			}
		}

		/// <summary>
		/// Stores the pole count as shown in the field, not pairs; ValidateValues checks that it is
		/// even.
		/// </summary>
		private void spnPoles_Leave(object sender, System.EventArgs e)
		{
			if (mScratchMotor != null)
			{
				mScratchMotor.Poles = Convert.ToInt32(spnPoles.Value);
			}
		}

		private void spnInertia_Leave(object sender, System.EventArgs e)
		{
			if (mScratchMotor != null)
			{
				mScratchMotor.Inertia = Convert.ToDouble(spnInertia.Value);
			}
		}

		private void spnKe_Leave(object sender, System.EventArgs e)
		{
			if (mScratchMotor != null)
			{
				mScratchMotor.Ke = Convert.ToDouble(spnKe.Value);
			}
		}

		private void spnResistance_Leave(object sender, System.EventArgs e)
		{
			if (mScratchMotor != null)
			{
				mScratchMotor.StatorResistance = Convert.ToDouble(spnResistance.Value);
			}
		}

		private void spnPower_Leave(object sender, System.EventArgs e)
		{
			if (mScratchMotor != null)
			{
				mScratchMotor.Power = Convert.ToDouble(spnPower.Value);
			}
		}

		private void spnRatedTorque_Leave(object sender, System.EventArgs e)
		{
			if (mScratchMotor != null)
			{
				mScratchMotor.Trated = Convert.ToDouble(spnRatedTorque.Value);
			}
		}

		private void spnPeakTorque_Leave(object sender, System.EventArgs e)
		{
			if (mScratchMotor != null)
			{
				mScratchMotor.Tpeak = Convert.ToDouble(spnPeakTorque.Value);
			}
		}

		private void spnStallTorque_Leave(object sender, System.EventArgs e)
		{
			if (mScratchMotor != null)
			{
				mScratchMotor.Tstall = Convert.ToDouble(spnStallTorque.Value);
			}
		}

		private void spnKt_Leave(object sender, System.EventArgs e)
		{
			if (mScratchMotor != null)
			{
				mScratchMotor.Kt = Convert.ToDouble(spnKt.Value);
			}
		}

		private void spnInductance_Leave(object sender, System.EventArgs e)
		{
			if (mScratchMotor != null)
			{
				mScratchMotor.StatorInductance = Convert.ToDouble(spnInductance.Value);
			}
		}

		/// <summary>
		/// The field's value is stored as Icont, which ValidateValues derives from Trated / Kt when
		/// it is zero.
		/// </summary>
		private void spnIrated_Leave(object sender, System.EventArgs e)
		{
			if (mScratchMotor != null)
			{
				mScratchMotor.Icont = Convert.ToDouble(spnIrated.Value);
			}
		}

		private void spnIpeak_Leave(object sender, System.EventArgs e)
		{
			if (mScratchMotor != null)
			{
				mScratchMotor.Ipeak = Convert.ToDouble(spnIpeak.Value);
			}
		}

		private void spnCogTorque_Leave(object sender, System.EventArgs e)
		{
			if (mScratchMotor != null)
			{
				mScratchMotor.Tcog = Convert.ToDouble(spnCogTorque.Value);
			}
		}

		private void spnTTC_Leave(object sender, System.EventArgs e)
		{
			if (mScratchMotor != null)
			{
				mScratchMotor.ThermTimeConst = Convert.ToDouble(spnTTC.Value);
			}
		}

		/// <summary>
		/// Sets both the clone and the text box from the clone's ToString, so they agree;
		/// ValidateValues also calls this.
		/// </summary>
		private void btnGenerateDescription_Click(object sender, System.EventArgs e)
		{
			if (mScratchMotor != null)
			{
				mScratchMotor.Description = mScratchMotor.ToString();
				txtMotDesc.Text = mScratchMotor.ToString();
			}
		}

		/// <summary>
		/// Each drive parameter is read on its own: a read that does not return NoError leaves that
		/// field and its clone value unchanged, and the remaining reads still run. One
		/// ParameterData is reused, with Menu and Parameter set before each read.
		/// </summary>
		private void btnLoadFromDrive_Click(object sender, System.EventArgs e)
		{
			ParameterData p = new ParameterData(5, 7);
			if (m_drive.ReadParameter(ref p) == ParamResult.NoError)
			{
				mScratchMotor.Icont = p.Value;
				spnIrated.Value = (decimal)p.Value;
			}
			p.Menu = 5; p.Parameter = 8;
			if (m_drive.ReadParameter(ref p) == ParamResult.NoError)
			{
				mScratchMotor.BaseSpeed = (int)p.Value;
				spnBaseSpeed.Value = (decimal)p.Value;
			}
			p.Menu = 5; p.Parameter = 9;
			if (m_drive.ReadParameter(ref p) == ParamResult.NoError)
			{
				mScratchMotor.BaseVolts = (int)p.Value;
				spnBaseVolts.Value = (decimal)p.Value;
			}
			p.Menu = 5; p.Parameter = 11;
			if (m_drive.ReadParameter(ref p) == ParamResult.NoError)
			{
				if ((int)p.Value == 0)   // permit 0 to indicate 3 pole pairs
				{
					p.Value = 3.0;
				}
				// Pole pairs are doubled into poles: 4 pairs give 8, and a 0 read from the drive
				// gives 6.
				mScratchMotor.Poles = (int)p.Value * 2;
				spnPoles.Value = (decimal)p.Value * 2;
			}
			p.Menu = 5; p.Parameter = 32;
			if (m_drive.ReadParameter(ref p) == ParamResult.NoError)
			{
				mScratchMotor.Kt = p.Value;
				spnKt.Value = (decimal)p.Value;
			}
			p.Menu = 5; p.Parameter = 33;
			if (m_drive.ReadParameter(ref p) == ParamResult.NoError)
			{
				mScratchMotor.Ke = p.Value;
				spnKe.Value = (decimal)p.Value;
			}
			p.Menu = 3; p.Parameter = 18;
			if (m_drive.ReadParameter(ref p) == ParamResult.NoError)
			{
				// The drive value is multiplied by 10000 for the inertia field: a reading of
				// 0.00012 becomes 1.2.
				mScratchMotor.Inertia = p.Value * 10000;
				spnInertia.Value = (decimal)mScratchMotor.Inertia;
			}
			p.Menu = 4; p.Parameter = 15;
			if (m_drive.ReadParameter(ref p) == ParamResult.NoError)
			{
				mScratchMotor.ThermTimeConst = p.Value;
				spnTTC.Value = (decimal)p.Value;
			}
			// Identity fields are set after the numeric reads so the generated description
			// reflects the loaded values; code and manufacturer take fixed resource text.
			txtMotCode.Text = MotorGrid.Properties.Resources.CreatedFromDrv2;
			mScratchMotor.Code = txtMotCode.Text;
			txtMotDesc.Text = mScratchMotor.ToString();
			mScratchMotor.Description = txtMotDesc.Text;
			txtMotManu.Text = MotorGrid.Properties.Resources.Unknown;
			mScratchMotor.Manufacturer = txtMotManu.Text;
		}
	}
}
