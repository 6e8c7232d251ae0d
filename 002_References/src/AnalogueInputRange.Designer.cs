namespace References
{
    partial class AnalogueInputRange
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalogueInputRange));
            this.m_input_type_label = new System.Windows.Forms.Label();
            this.m_control_group = new System.Windows.Forms.GroupBox();
            this.m_input_range_comboBox = new System.Windows.Forms.ComboBox();
            this.m_input_range_label = new System.Windows.Forms.Label();
            this.m_input_type_comboBox = new System.Windows.Forms.ComboBox();
            this.m_information_group = new System.Windows.Forms.GroupBox();
            this.m_information_text = new System.Windows.Forms.RichTextBox();
            this.m_title_text = new System.Windows.Forms.TextBox();
            this.m_control_group.SuspendLayout();
            this.m_information_group.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_input_type_label
            // 
            resources.ApplyResources(this.m_input_type_label, "m_input_type_label");
            this.m_input_type_label.Name = "m_input_type_label";
            // 
            // m_control_group
            // 
            this.m_control_group.Controls.Add(this.m_input_range_comboBox);
            this.m_control_group.Controls.Add(this.m_input_range_label);
            this.m_control_group.Controls.Add(this.m_input_type_comboBox);
            this.m_control_group.Controls.Add(this.m_input_type_label);
            resources.ApplyResources(this.m_control_group, "m_control_group");
            this.m_control_group.Name = "m_control_group";
            this.m_control_group.TabStop = false;
            // 
            // m_input_range_comboBox
            // 
            this.m_input_range_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_input_range_comboBox.FormattingEnabled = true;
            resources.ApplyResources(this.m_input_range_comboBox, "m_input_range_comboBox");
            this.m_input_range_comboBox.Name = "m_input_range_comboBox";
            this.m_input_range_comboBox.SelectedIndexChanged += new System.EventHandler(this.m_input_range_comboBox_SelectedIndexChanged);
            // 
            // m_input_range_label
            // 
            resources.ApplyResources(this.m_input_range_label, "m_input_range_label");
            this.m_input_range_label.Name = "m_input_range_label";
            // 
            // m_input_type_comboBox
            // 
            this.m_input_type_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_input_type_comboBox.FormattingEnabled = true;
            resources.ApplyResources(this.m_input_type_comboBox, "m_input_type_comboBox");
            this.m_input_type_comboBox.Name = "m_input_type_comboBox";
            this.m_input_type_comboBox.SelectedIndexChanged += new System.EventHandler(this.m_input_type_comboBox_SelectedIndexChanged);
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
            // m_title_text
            // 
            resources.ApplyResources(this.m_title_text, "m_title_text");
            this.m_title_text.BackColor = System.Drawing.SystemColors.Window;
            this.m_title_text.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_title_text.Name = "m_title_text";
            this.m_title_text.ReadOnly = true;
            this.m_title_text.TabStop = false;
            // 
            // AnalogueInputRange
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_title_text);
            this.Controls.Add(this.m_information_group);
            this.Controls.Add(this.m_control_group);
            this.Name = "AnalogueInputRange";
            this.m_control_group.ResumeLayout(false);
            this.m_control_group.PerformLayout();
            this.m_information_group.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_input_type_label;
        private System.Windows.Forms.GroupBox m_control_group;
        private System.Windows.Forms.ComboBox m_input_type_comboBox;
        private System.Windows.Forms.ComboBox m_input_range_comboBox;
        private System.Windows.Forms.Label m_input_range_label;
        private System.Windows.Forms.GroupBox m_information_group;
        private System.Windows.Forms.TextBox m_title_text;
        private System.Windows.Forms.RichTextBox m_information_text;
    }
}
