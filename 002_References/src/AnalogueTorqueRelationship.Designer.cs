namespace References
{
    partial class AnalogueTorqueRelationship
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalogueTorqueRelationship));
            this.m_title_text = new System.Windows.Forms.TextBox();
            this.m_control_group = new System.Windows.Forms.GroupBox();
            this.m_maximum_range_torque_numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_minimum_range_torque_numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_maximum_range_label = new System.Windows.Forms.Label();
            this.m_minimum_range_label = new System.Windows.Forms.Label();
            this.m_information_group = new System.Windows.Forms.GroupBox();
            this.m_information_text = new System.Windows.Forms.RichTextBox();
            this.MaxTorqueError = new System.Windows.Forms.ErrorProvider(this.components);
            this.MinTorqueError = new System.Windows.Forms.ErrorProvider(this.components);
            this.m_control_group.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_maximum_range_torque_numericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_minimum_range_torque_numericUpDown)).BeginInit();
            this.m_information_group.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxTorqueError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinTorqueError)).BeginInit();
            this.SuspendLayout();
            // 
            // m_title_text
            // 
            resources.ApplyResources(this.m_title_text, "m_title_text");
            this.m_title_text.BackColor = System.Drawing.SystemColors.Window;
            this.m_title_text.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_title_text.Name = "m_title_text";
            this.m_title_text.ReadOnly = true;
            this.m_title_text.TabStop = false;
            // 
            // m_control_group
            // 
            this.m_control_group.Controls.Add(this.m_maximum_range_torque_numericUpDown);
            this.m_control_group.Controls.Add(this.m_minimum_range_torque_numericUpDown);
            this.m_control_group.Controls.Add(this.m_maximum_range_label);
            this.m_control_group.Controls.Add(this.m_minimum_range_label);
            resources.ApplyResources(this.m_control_group, "m_control_group");
            this.m_control_group.Name = "m_control_group";
            this.m_control_group.TabStop = false;
            // 
            // m_maximum_range_torque_numericUpDown
            // 
            this.m_maximum_range_torque_numericUpDown.DecimalPlaces = 1;
            this.m_maximum_range_torque_numericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.m_maximum_range_torque_numericUpDown, "m_maximum_range_torque_numericUpDown");
            this.m_maximum_range_torque_numericUpDown.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.m_maximum_range_torque_numericUpDown.Name = "m_maximum_range_torque_numericUpDown";
            this.m_maximum_range_torque_numericUpDown.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.m_maximum_range_torque_numericUpDown.ValueChanged += new System.EventHandler(this.m_maximum_range_torque_numericUpDown_ValueChanged);
            this.m_maximum_range_torque_numericUpDown.Validating += new System.ComponentModel.CancelEventHandler(this.m_maximum_range_torque_numericUpDown_Validating);
            this.m_maximum_range_torque_numericUpDown.Validated += new System.EventHandler(this.m_maximum_range_torque_numericUpDown_Validated);
            // 
            // m_minimum_range_torque_numericUpDown
            // 
            this.m_minimum_range_torque_numericUpDown.DecimalPlaces = 1;
            this.m_minimum_range_torque_numericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.m_minimum_range_torque_numericUpDown, "m_minimum_range_torque_numericUpDown");
            this.m_minimum_range_torque_numericUpDown.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_minimum_range_torque_numericUpDown.Minimum = new decimal(new int[] {
            300,
            0,
            0,
            -2147483648});
            this.m_minimum_range_torque_numericUpDown.Name = "m_minimum_range_torque_numericUpDown";
            this.m_minimum_range_torque_numericUpDown.ValueChanged += new System.EventHandler(this.m_minimum_range_torque_numericUpDown_ValueChanged);
            this.m_minimum_range_torque_numericUpDown.Validating += new System.ComponentModel.CancelEventHandler(this.m_minimum_range_torque_numericUpDown_Validating);
            this.m_minimum_range_torque_numericUpDown.Validated += new System.EventHandler(this.m_minimum_range_torque_numericUpDown_Validated);
            // 
            // m_maximum_range_label
            // 
            resources.ApplyResources(this.m_maximum_range_label, "m_maximum_range_label");
            this.m_maximum_range_label.Name = "m_maximum_range_label";
            // 
            // m_minimum_range_label
            // 
            resources.ApplyResources(this.m_minimum_range_label, "m_minimum_range_label");
            this.m_minimum_range_label.Name = "m_minimum_range_label";
            // 
            // m_information_group
            // 
            resources.ApplyResources(this.m_information_group, "m_information_group");
            this.m_information_group.Controls.Add(this.m_information_text);
            this.m_information_group.Name = "m_information_group";
            this.m_information_group.TabStop = false;
            // 
            // m_information_text
            // 
            this.m_information_text.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.m_information_text, "m_information_text");
            this.m_information_text.Name = "m_information_text";
            this.m_information_text.ReadOnly = true;
            this.m_information_text.TabStop = false;
            // 
            // MaxTorqueError
            // 
            this.MaxTorqueError.ContainerControl = this;
            // 
            // MinTorqueError
            // 
            this.MinTorqueError.ContainerControl = this;
            // 
            // AnalogueTorqueRelationship
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_information_group);
            this.Controls.Add(this.m_control_group);
            this.Controls.Add(this.m_title_text);
            this.Name = "AnalogueTorqueRelationship";
            this.Load += new System.EventHandler(this.AnalogueTorqueRelationship_Load);
            this.m_control_group.ResumeLayout(false);
            this.m_control_group.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_maximum_range_torque_numericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_minimum_range_torque_numericUpDown)).EndInit();
            this.m_information_group.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MaxTorqueError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinTorqueError)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox m_title_text;
        private System.Windows.Forms.GroupBox m_control_group;
        private System.Windows.Forms.NumericUpDown m_maximum_range_torque_numericUpDown;
        private System.Windows.Forms.NumericUpDown m_minimum_range_torque_numericUpDown;
        private System.Windows.Forms.Label m_maximum_range_label;
        private System.Windows.Forms.Label m_minimum_range_label;
        private System.Windows.Forms.GroupBox m_information_group;
        private System.Windows.Forms.RichTextBox m_information_text;
        private System.Windows.Forms.ErrorProvider MaxTorqueError;
        private System.Windows.Forms.ErrorProvider MinTorqueError;
    }
}
