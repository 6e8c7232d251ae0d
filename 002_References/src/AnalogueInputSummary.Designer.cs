namespace References
{
    partial class AnalogueInputSummary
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalogueInputSummary));
            this.m_title_text = new System.Windows.Forms.TextBox();
            this.m_information_group = new System.Windows.Forms.GroupBox();
            this.m_information_text = new System.Windows.Forms.RichTextBox();
            this.m_conflict_label = new System.Windows.Forms.Label();
            this.m_information_group.SuspendLayout();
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
            // m_conflict_label
            // 
            resources.ApplyResources(this.m_conflict_label, "m_conflict_label");
            this.m_conflict_label.Name = "m_conflict_label";
            // 
            // AnalogueInputSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_conflict_label);
            this.Controls.Add(this.m_information_group);
            this.Controls.Add(this.m_title_text);
            this.Name = "AnalogueInputSummary";
            this.m_information_group.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox m_title_text;
        private System.Windows.Forms.GroupBox m_information_group;
        private System.Windows.Forms.RichTextBox m_information_text;
        private System.Windows.Forms.Label m_conflict_label;
    }
}
