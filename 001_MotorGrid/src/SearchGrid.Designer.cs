namespace MotorGrid
{
	partial class SearchGrid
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
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MotorGrid.SearchGrid));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			this.grdMotorDetails = new System.Windows.Forms.DataGridView();
			this.Manufacturer = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Desc = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Freq = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PF = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Trated = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Tpeak = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Tstall = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Tcog = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Kt = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Ke = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Poles = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.MaxSpeed = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ICont = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Imax = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TTC = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.R = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.L = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Inertia = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Voltage = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Speed = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Power = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Index = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Lock = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FBDevice = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.imgSortArrows = new System.Windows.Forms.ImageList(this.components);
			this.btnShowHideCols = new System.Windows.Forms.Button();
			this.btnDelMot = new System.Windows.Forms.Button();
			this.imgButtonIcons = new System.Windows.Forms.ImageList(this.components);
			this.btnAddMot = new System.Windows.Forms.Button();
			this.btnShowMotDetail = new System.Windows.Forms.Button();
			this.lblDrivesMotor = new System.Windows.Forms.Label();
			this.btnSelect = new System.Windows.Forms.Button();
			this.txtBoxSelectedMotor = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.txtInfoText = new System.Windows.Forms.TextBox();
			this.chkWrite = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnRegenNames = new System.Windows.Forms.Button();
			this.btnCopyMot = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.grdMotorDetails)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// grdMotorDetails
			// 
			this.grdMotorDetails.AllowUserToOrderColumns = true;
			this.grdMotorDetails.AllowUserToResizeRows = false;
			dataGridViewCellStyle5.BackColor = System.Drawing.Color.LightYellow;
			this.grdMotorDetails.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
			resources.ApplyResources(this.grdMotorDetails, "grdMotorDetails");
			this.grdMotorDetails.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.grdMotorDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.grdMotorDetails.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			this.grdMotorDetails.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
			this.grdMotorDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdMotorDetails.ColumnHeadersVisible = false;
			this.grdMotorDetails.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Manufacturer,
            this.Code,
            this.Desc,
            this.Freq,
            this.PF,
            this.Trated,
            this.Tpeak,
            this.Tstall,
            this.Tcog,
            this.Kt,
            this.Ke,
            this.Poles,
            this.MaxSpeed,
            this.ICont,
            this.Imax,
            this.TTC,
            this.R,
            this.L,
            this.Inertia,
            this.Voltage,
            this.Speed,
            this.Power,
            this.Index,
            this.Lock,
            this.FBDevice});
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle7.BackColor = System.Drawing.Color.LightCyan;
			dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.grdMotorDetails.DefaultCellStyle = dataGridViewCellStyle7;
			this.grdMotorDetails.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.grdMotorDetails.MultiSelect = false;
			this.grdMotorDetails.Name = "grdMotorDetails";
			this.grdMotorDetails.RowHeadersVisible = false;
			this.grdMotorDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grdMotorDetails.TabStop = false;
			this.toolTip1.SetToolTip(this.grdMotorDetails, resources.GetString("grdMotorDetails.ToolTip"));
			this.grdMotorDetails.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.grdMotorDetails_ColumnWidthChanged);
			this.grdMotorDetails.SelectionChanged += new System.EventHandler(this.grdMotorDetails_SelectionChanged);
			this.grdMotorDetails.DoubleClick += new System.EventHandler(this.btnSelect_Click);
			this.grdMotorDetails.Resize += new System.EventHandler(this.grdMotorDetails_Resize);
			// 
			// Manufacturer
			// 
			this.Manufacturer.FillWeight = 99.82207F;
			resources.ApplyResources(this.Manufacturer, "Manufacturer");
			this.Manufacturer.Name = "Manufacturer";
			this.Manufacturer.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// Code
			// 
			this.Code.FillWeight = 99.82207F;
			resources.ApplyResources(this.Code, "Code");
			this.Code.Name = "Code";
			this.Code.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// Desc
			// 
			this.Desc.FillWeight = 100.3559F;
			resources.ApplyResources(this.Desc, "Desc");
			this.Desc.Name = "Desc";
			this.Desc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// Freq
			// 
			resources.ApplyResources(this.Freq, "Freq");
			this.Freq.Name = "Freq";
			this.Freq.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// PF
			// 
			resources.ApplyResources(this.PF, "PF");
			this.PF.Name = "PF";
			this.PF.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// Trated
			// 
			resources.ApplyResources(this.Trated, "Trated");
			this.Trated.Name = "Trated";
			this.Trated.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// Tpeak
			// 
			resources.ApplyResources(this.Tpeak, "Tpeak");
			this.Tpeak.Name = "Tpeak";
			this.Tpeak.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// Tstall
			// 
			resources.ApplyResources(this.Tstall, "Tstall");
			this.Tstall.Name = "Tstall";
			this.Tstall.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// Tcog
			// 
			resources.ApplyResources(this.Tcog, "Tcog");
			this.Tcog.Name = "Tcog";
			this.Tcog.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// Kt
			// 
			resources.ApplyResources(this.Kt, "Kt");
			this.Kt.Name = "Kt";
			this.Kt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// Ke
			// 
			resources.ApplyResources(this.Ke, "Ke");
			this.Ke.Name = "Ke";
			this.Ke.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// Poles
			// 
			resources.ApplyResources(this.Poles, "Poles");
			this.Poles.Name = "Poles";
			this.Poles.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// MaxSpeed
			// 
			resources.ApplyResources(this.MaxSpeed, "MaxSpeed");
			this.MaxSpeed.Name = "MaxSpeed";
			this.MaxSpeed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// ICont
			// 
			resources.ApplyResources(this.ICont, "ICont");
			this.ICont.Name = "ICont";
			this.ICont.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// Imax
			// 
			resources.ApplyResources(this.Imax, "Imax");
			this.Imax.Name = "Imax";
			this.Imax.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// TTC
			// 
			resources.ApplyResources(this.TTC, "TTC");
			this.TTC.Name = "TTC";
			this.TTC.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// R
			// 
			resources.ApplyResources(this.R, "R");
			this.R.Name = "R";
			this.R.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// L
			// 
			resources.ApplyResources(this.L, "L");
			this.L.Name = "L";
			this.L.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// Inertia
			// 
			resources.ApplyResources(this.Inertia, "Inertia");
			this.Inertia.Name = "Inertia";
			this.Inertia.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Inertia.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// Voltage
			// 
			resources.ApplyResources(this.Voltage, "Voltage");
			this.Voltage.Name = "Voltage";
			this.Voltage.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Voltage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// Speed
			// 
			resources.ApplyResources(this.Speed, "Speed");
			this.Speed.Name = "Speed";
			this.Speed.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Speed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// Power
			// 
			resources.ApplyResources(this.Power, "Power");
			this.Power.Name = "Power";
			this.Power.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// Index
			// 
			resources.ApplyResources(this.Index, "Index");
			this.Index.Name = "Index";
			this.Index.ReadOnly = true;
			this.Index.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// Lock
			// 
			resources.ApplyResources(this.Lock, "Lock");
			this.Lock.Name = "Lock";
			this.Lock.ReadOnly = true;
			this.Lock.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Lock.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// FBDevice
			// 
			resources.ApplyResources(this.FBDevice, "FBDevice");
			this.FBDevice.Name = "FBDevice";
			// 
			// imgSortArrows
			// 
			this.imgSortArrows.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgSortArrows.ImageStream")));
			this.imgSortArrows.TransparentColor = System.Drawing.Color.White;
			this.imgSortArrows.Images.SetKeyName(0, "sortNon.bmp");
			this.imgSortArrows.Images.SetKeyName(1, "sortAsc.bmp");
			this.imgSortArrows.Images.SetKeyName(2, "sortDes.bmp");
			// 
			// btnShowHideCols
			// 
			resources.ApplyResources(this.btnShowHideCols, "btnShowHideCols");
			this.btnShowHideCols.Name = "btnShowHideCols";
			this.toolTip1.SetToolTip(this.btnShowHideCols, resources.GetString("btnShowHideCols.ToolTip"));
			this.btnShowHideCols.UseVisualStyleBackColor = true;
			this.btnShowHideCols.Click += new System.EventHandler(this.btnShowHideCols_Click);
			// 
			// btnDelMot
			// 
			resources.ApplyResources(this.btnDelMot, "btnDelMot");
			this.btnDelMot.Name = "btnDelMot";
			this.toolTip1.SetToolTip(this.btnDelMot, resources.GetString("btnDelMot.ToolTip"));
			this.btnDelMot.UseVisualStyleBackColor = true;
			this.btnDelMot.Click += new System.EventHandler(this.btnDelMot_Click);
			// 
			// imgButtonIcons
			// 
			this.imgButtonIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgButtonIcons.ImageStream")));
			this.imgButtonIcons.TransparentColor = System.Drawing.Color.White;
			this.imgButtonIcons.Images.SetKeyName(0, "add.bmp");
			this.imgButtonIcons.Images.SetKeyName(1, "searchEye.bmp");
			this.imgButtonIcons.Images.SetKeyName(2, "delete.bmp");
			this.imgButtonIcons.Images.SetKeyName(3, "next.bmp");
			this.imgButtonIcons.Images.SetKeyName(4, "previous.bmp");
			// 
			// btnAddMot
			// 
			resources.ApplyResources(this.btnAddMot, "btnAddMot");
			this.btnAddMot.Name = "btnAddMot";
			this.toolTip1.SetToolTip(this.btnAddMot, resources.GetString("btnAddMot.ToolTip"));
			this.btnAddMot.UseVisualStyleBackColor = true;
			this.btnAddMot.Click += new System.EventHandler(this.btnAddMot_Click);
			// 
			// btnShowMotDetail
			// 
			resources.ApplyResources(this.btnShowMotDetail, "btnShowMotDetail");
			this.btnShowMotDetail.Name = "btnShowMotDetail";
			this.toolTip1.SetToolTip(this.btnShowMotDetail, resources.GetString("btnShowMotDetail.ToolTip"));
			this.btnShowMotDetail.UseVisualStyleBackColor = true;
			this.btnShowMotDetail.Click += new System.EventHandler(this.btnShowMotDetail_Click);
			// 
			// lblDrivesMotor
			// 
			resources.ApplyResources(this.lblDrivesMotor, "lblDrivesMotor");
			this.lblDrivesMotor.Name = "lblDrivesMotor";
			// 
			// btnSelect
			// 
			resources.ApplyResources(this.btnSelect, "btnSelect");
			this.btnSelect.Name = "btnSelect";
			this.toolTip1.SetToolTip(this.btnSelect, resources.GetString("btnSelect.ToolTip"));
			this.btnSelect.UseVisualStyleBackColor = true;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// txtBoxSelectedMotor
			// 
			this.txtBoxSelectedMotor.BackColor = System.Drawing.SystemColors.ControlLightLight;
			resources.ApplyResources(this.txtBoxSelectedMotor, "txtBoxSelectedMotor");
			this.txtBoxSelectedMotor.Name = "txtBoxSelectedMotor";
			this.txtBoxSelectedMotor.ReadOnly = true;
			this.txtBoxSelectedMotor.TabStop = false;
			this.txtBoxSelectedMotor.Enter += new System.EventHandler(this.txtBoxSelectedMotor_Enter);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.txtInfoText);
			this.panel1.Controls.Add(this.chkWrite);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.btnRegenNames);
			this.panel1.Controls.Add(this.btnCopyMot);
			this.panel1.Controls.Add(this.txtBoxSelectedMotor);
			this.panel1.Controls.Add(this.btnAddMot);
			this.panel1.Controls.Add(this.lblDrivesMotor);
			this.panel1.Controls.Add(this.btnSelect);
			this.panel1.Controls.Add(this.btnDelMot);
			this.panel1.Controls.Add(this.btnShowMotDetail);
			this.panel1.Controls.Add(this.btnShowHideCols);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// txtInfoText
			// 
			this.txtInfoText.BackColor = System.Drawing.SystemColors.Info;
			this.txtInfoText.ForeColor = System.Drawing.SystemColors.InfoText;
			resources.ApplyResources(this.txtInfoText, "txtInfoText");
			this.txtInfoText.Name = "txtInfoText";
			// 
			// chkWrite
			// 
			resources.ApplyResources(this.chkWrite, "chkWrite");
			this.chkWrite.Name = "chkWrite";
			this.toolTip1.SetToolTip(this.chkWrite, resources.GetString("chkWrite.ToolTip"));
			this.chkWrite.UseVisualStyleBackColor = true;
			this.chkWrite.CheckedChanged += new System.EventHandler(this.chkWrite_CheckedChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// btnRegenNames
			// 
			resources.ApplyResources(this.btnRegenNames, "btnRegenNames");
			this.btnRegenNames.Name = "btnRegenNames";
			this.btnRegenNames.UseVisualStyleBackColor = true;
			this.btnRegenNames.Click += new System.EventHandler(this.btnRegenNames_Click);
			// 
			// btnCopyMot
			// 
			resources.ApplyResources(this.btnCopyMot, "btnCopyMot");
			this.btnCopyMot.Name = "btnCopyMot";
			this.toolTip1.SetToolTip(this.btnCopyMot, resources.GetString("btnCopyMot.ToolTip"));
			this.btnCopyMot.UseVisualStyleBackColor = true;
			this.btnCopyMot.Click += new System.EventHandler(this.btnCopyMot_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.panel1);
			this.panel2.Controls.Add(this.grdMotorDetails);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// toolTip1
			// 
			this.toolTip1.IsBalloon = true;
			// 
			// SearchGrid
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel2);
			this.Name = "SearchGrid";
			this.Load += new System.EventHandler(this.SearchGrid_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdMotorDetails)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.DataGridView grdMotorDetails;
		private System.Windows.Forms.ImageList imgSortArrows;
		private System.Windows.Forms.Button btnShowHideCols;
		private System.Windows.Forms.Button btnDelMot;
		private System.Windows.Forms.Button btnAddMot;
		private System.Windows.Forms.Button btnShowMotDetail;
		private System.Windows.Forms.ImageList imgButtonIcons;
		private System.Windows.Forms.Label lblDrivesMotor;
		private System.Windows.Forms.Button btnSelect;
		private System.Windows.Forms.TextBox txtBoxSelectedMotor;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnCopyMot;
		private System.Windows.Forms.Button btnRegenNames;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.CheckBox chkWrite;
		private System.Windows.Forms.TextBox txtInfoText;
		private System.Windows.Forms.DataGridViewTextBoxColumn Manufacturer;
		private System.Windows.Forms.DataGridViewTextBoxColumn Code;
		private System.Windows.Forms.DataGridViewTextBoxColumn Desc;
		private System.Windows.Forms.DataGridViewTextBoxColumn Freq;
		private System.Windows.Forms.DataGridViewTextBoxColumn PF;
		private System.Windows.Forms.DataGridViewTextBoxColumn Trated;
		private System.Windows.Forms.DataGridViewTextBoxColumn Tpeak;
		private System.Windows.Forms.DataGridViewTextBoxColumn Tstall;
		private System.Windows.Forms.DataGridViewTextBoxColumn Tcog;
		private System.Windows.Forms.DataGridViewTextBoxColumn Kt;
		private System.Windows.Forms.DataGridViewTextBoxColumn Ke;
		private System.Windows.Forms.DataGridViewTextBoxColumn Poles;
		private System.Windows.Forms.DataGridViewTextBoxColumn MaxSpeed;
		private System.Windows.Forms.DataGridViewTextBoxColumn ICont;
		private System.Windows.Forms.DataGridViewTextBoxColumn Imax;
		private System.Windows.Forms.DataGridViewTextBoxColumn TTC;
		private System.Windows.Forms.DataGridViewTextBoxColumn R;
		private System.Windows.Forms.DataGridViewTextBoxColumn L;
		private System.Windows.Forms.DataGridViewTextBoxColumn Inertia;
		private System.Windows.Forms.DataGridViewTextBoxColumn Voltage;
		private System.Windows.Forms.DataGridViewTextBoxColumn Speed;
		private System.Windows.Forms.DataGridViewTextBoxColumn Power;
		private System.Windows.Forms.DataGridViewTextBoxColumn Index;
		private System.Windows.Forms.DataGridViewTextBoxColumn Lock;
		private System.Windows.Forms.DataGridViewTextBoxColumn FBDevice;
	}
}
