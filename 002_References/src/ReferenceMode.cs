/*
 * Wizard page for choosing one of four reference modes with radio buttons. The Mode setter checks
 * the matching button, and that button's CheckedChanged handler records the mode and calls the
 * parent's ChangeMode; a user click follows the same handler path. EnableControls greys out the
 * choices and shows a disabled notice in their place.
 */
namespace References
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class ReferenceMode : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Holds the current mode. It starts as AnalogueVelocity to match the button the designer
		/// checks.
		/// </summary>
		private Mode m_reference_mode;
		private ReferenceControl m_parent;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox m_control_group;
		private System.Windows.Forms.RadioButton m_AnalogueVelocityMode;
		private System.Windows.Forms.RadioButton m_PresetVelocityMode;
		private System.Windows.Forms.RadioButton m_TorqueMode;
		private System.Windows.Forms.RadioButton m_PulseFollowerMode;
		private System.Windows.Forms.Label m_reference_mode_label;
		private System.Windows.Forms.GroupBox m_information_group;
		private System.Windows.Forms.RichTextBox m_information_text;
		private System.Windows.Forms.TextBox m_title_text;
		private System.Windows.Forms.Label m_disabled_label;

		public ReferenceMode(ReferenceControl parent)
		{
			// The designer checks the analogue button before attaching its handler, so
			// construction calls no ChangeMode; this matters because m_parent is only assigned
			// afterwards.
			InitializeComponent();
			m_parent = parent;
			m_reference_mode = Mode.AnalogueVelocity;
		}

		public Mode Mode
		{
			get { return m_reference_mode; }
			set 
			{ 
				// The field is written first. If the matching button is already checked, no
				// CheckedChanged is raised, so setting the current mode again stores it without
				// notifying the parent.
				m_reference_mode = value;
				switch (m_reference_mode) {
					case Mode.PulseFollower:
						m_PulseFollowerMode.Checked = true;
						break;
					case Mode.PresetVelocity:
						m_PresetVelocityMode.Checked = true;
						break;
					case Mode.Torque:
						m_TorqueMode.Checked = true;
						break;
					case Mode.AnalogueVelocity:
					// Values outside the four named modes check the analogue button. Its handler
					// then overwrites the field with AnalogueVelocity, unless that button was
					// already checked.
					default:
						m_AnalogueVelocityMode.Checked = true;
						break;
				}
			}
		}

		#region Control Event Callbacks

		private void AnalogueVelocityMode_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unchecking a radio button also raises CheckedChanged, so only the newly checked
			// button acts. The parent is therefore told once per switch, not twice.
			if (sender is RadioButton && ((RadioButton)sender).Checked) {
				m_reference_mode = Mode.AnalogueVelocity;
				m_parent.ChangeMode();
			}
		}

		private void PresetVelocityMode_CheckedChanged(object sender, System.EventArgs e)
		{
			if (sender is RadioButton && ((RadioButton)sender).Checked) {
				m_reference_mode = Mode.PresetVelocity;
				m_parent.ChangeMode();
			}
		}

		private void TorqueMode_CheckedChanged(object sender, System.EventArgs e)
		{
			if (sender is RadioButton && ((RadioButton)sender).Checked) {
				m_reference_mode = Mode.Torque;
				m_parent.ChangeMode();
			}
		}

		private void PulseFollowerMode_CheckedChanged(object sender, System.EventArgs e)
		{
			if (sender is RadioButton && ((RadioButton)sender).Checked) {
				m_reference_mode = Mode.PulseFollower;
				m_parent.ChangeMode();
			}
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Disables the four choices, the information text and the label, and shows the disabled
		/// notice only while controls are off. The group boxes themselves stay enabled.
		/// </summary>
		public bool EnableControls
		{
			set 
			{
				m_AnalogueVelocityMode.Enabled = value;
				m_PresetVelocityMode.Enabled = value;
				m_TorqueMode.Enabled = value;
				m_PulseFollowerMode.Enabled = value;

				m_information_text.Enabled = value;
				m_reference_mode_label.Enabled = value;
				m_disabled_label.Visible = !value;
			}
		}

		public string TitleText
		{
			set { m_title_text.Text = value; }
		}

		public Color TitleForeColour
		{
			set { m_title_text.ForeColor = value; }
		}

		public Color TitleBackColour
		{
			set { m_title_text.BackColor = value; }
		}

		public bool ValidateSettings
		{
			get { return true; }
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ReferenceMode));
			this.m_control_group = new System.Windows.Forms.GroupBox();
			this.m_reference_mode_label = new System.Windows.Forms.Label();
			this.m_PulseFollowerMode = new System.Windows.Forms.RadioButton();
			this.m_TorqueMode = new System.Windows.Forms.RadioButton();
			this.m_PresetVelocityMode = new System.Windows.Forms.RadioButton();
			this.m_AnalogueVelocityMode = new System.Windows.Forms.RadioButton();
			this.m_information_group = new System.Windows.Forms.GroupBox();
			this.m_information_text = new System.Windows.Forms.RichTextBox();
			this.m_title_text = new System.Windows.Forms.TextBox();
			this.m_disabled_label = new System.Windows.Forms.Label();
			this.m_control_group.SuspendLayout();
			this.m_information_group.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_control_group
			// 
			this.m_control_group.Controls.Add(this.m_reference_mode_label);
			this.m_control_group.Controls.Add(this.m_PulseFollowerMode);
			this.m_control_group.Controls.Add(this.m_TorqueMode);
			this.m_control_group.Controls.Add(this.m_PresetVelocityMode);
			this.m_control_group.Controls.Add(this.m_AnalogueVelocityMode);
			resources.ApplyResources(this.m_control_group, "m_control_group");
			this.m_control_group.Name = "m_control_group";
			this.m_control_group.TabStop = false;
			// 
			// m_reference_mode_label
			// 
			resources.ApplyResources(this.m_reference_mode_label, "m_reference_mode_label");
			this.m_reference_mode_label.Name = "m_reference_mode_label";
			// 
			// m_PulseFollowerMode
			// 
			this.m_PulseFollowerMode.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.m_PulseFollowerMode, "m_PulseFollowerMode");
			this.m_PulseFollowerMode.ForeColor = System.Drawing.SystemColors.ControlText;
			this.m_PulseFollowerMode.Name = "m_PulseFollowerMode";
			this.m_PulseFollowerMode.TabStop = true;
			this.m_PulseFollowerMode.UseVisualStyleBackColor = false;
			this.m_PulseFollowerMode.CheckedChanged += new System.EventHandler(this.PulseFollowerMode_CheckedChanged);
			// 
			// m_TorqueMode
			// 
			this.m_TorqueMode.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.m_TorqueMode, "m_TorqueMode");
			this.m_TorqueMode.ForeColor = System.Drawing.SystemColors.ControlText;
			this.m_TorqueMode.Name = "m_TorqueMode";
			this.m_TorqueMode.TabStop = true;
			this.m_TorqueMode.UseVisualStyleBackColor = false;
			this.m_TorqueMode.CheckedChanged += new System.EventHandler(this.TorqueMode_CheckedChanged);
			// 
			// m_PresetVelocityMode
			// 
			this.m_PresetVelocityMode.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.m_PresetVelocityMode, "m_PresetVelocityMode");
			this.m_PresetVelocityMode.Name = "m_PresetVelocityMode";
			this.m_PresetVelocityMode.TabStop = true;
			this.m_PresetVelocityMode.UseVisualStyleBackColor = false;
			this.m_PresetVelocityMode.CheckedChanged += new System.EventHandler(this.PresetVelocityMode_CheckedChanged);
			// 
			// m_AnalogueVelocityMode
			// 
			this.m_AnalogueVelocityMode.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.m_AnalogueVelocityMode, "m_AnalogueVelocityMode");
			this.m_AnalogueVelocityMode.Checked = true;
			this.m_AnalogueVelocityMode.Name = "m_AnalogueVelocityMode";
			this.m_AnalogueVelocityMode.TabStop = true;
			this.m_AnalogueVelocityMode.UseVisualStyleBackColor = false;
			this.m_AnalogueVelocityMode.CheckedChanged += new System.EventHandler(this.AnalogueVelocityMode_CheckedChanged);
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
			// m_disabled_label
			// 
			resources.ApplyResources(this.m_disabled_label, "m_disabled_label");
			this.m_disabled_label.BackColor = System.Drawing.SystemColors.Control;
			this.m_disabled_label.Name = "m_disabled_label";
			// 
			// ReferenceMode
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_disabled_label);
			this.Controls.Add(this.m_title_text);
			this.Controls.Add(this.m_information_group);
			this.Controls.Add(this.m_control_group);
			this.Name = "ReferenceMode";
			this.m_control_group.ResumeLayout(false);
			this.m_control_group.PerformLayout();
			this.m_information_group.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
