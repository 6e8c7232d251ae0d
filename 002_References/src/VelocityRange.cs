/*
 * Wizard page for editing a velocity range: minimum, maximum, overshoot and a bipolar flag. Each
 * change handler notifies the parent ReferenceControl while m_guard is true. In bipolar mode the
 * handlers keep the minimum equal to the negative of the maximum. The MaximumVelocity setter also
 * makes the new value the maximum box's upper limit, then replays the bipolar handler with m_guard
 * cleared to refit the minimum's limits without notifications.
 */
namespace References
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class VelocityRange : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox m_title_text;
		private System.Windows.Forms.GroupBox m_control_group;
		private System.Windows.Forms.Label m_maximum_velocity_label;
		private System.Windows.Forms.Label m_minimum_velocity_label;
		private System.Windows.Forms.Label m_overshoot_label;
		private System.Windows.Forms.NumericUpDown m_overshoot_numericUpDown;
		private System.Windows.Forms.GroupBox m_information_group;
		private System.Windows.Forms.RichTextBox m_information_text;
		private System.Windows.Forms.NumericUpDown m_minimum_velocity_numericUpDown;
		private System.Windows.Forms.NumericUpDown m_maximum_velocity_numericUpDown;
		private System.Windows.Forms.CheckBox m_bipolar_checkBox;
		private ReferenceControl m_parent;
		/// <summary>
		/// When false, the handlers neither notify the parent nor mirror values between the boxes.
		/// It is cleared only while MaximumVelocity replays the bipolar handler.
		/// </summary>
		private bool m_guard;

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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(VelocityRange));
			this.m_title_text = new System.Windows.Forms.TextBox();
			this.m_control_group = new System.Windows.Forms.GroupBox();
			this.m_bipolar_checkBox = new System.Windows.Forms.CheckBox();
			this.m_maximum_velocity_numericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_minimum_velocity_numericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_overshoot_label = new System.Windows.Forms.Label();
			this.m_overshoot_numericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_maximum_velocity_label = new System.Windows.Forms.Label();
			this.m_minimum_velocity_label = new System.Windows.Forms.Label();
			this.m_information_group = new System.Windows.Forms.GroupBox();
			this.m_information_text = new System.Windows.Forms.RichTextBox();
			this.m_control_group.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_maximum_velocity_numericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_minimum_velocity_numericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_overshoot_numericUpDown)).BeginInit();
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
			// m_control_group
			// 
			this.m_control_group.Controls.Add(this.m_bipolar_checkBox);
			this.m_control_group.Controls.Add(this.m_maximum_velocity_numericUpDown);
			this.m_control_group.Controls.Add(this.m_minimum_velocity_numericUpDown);
			this.m_control_group.Controls.Add(this.m_overshoot_label);
			this.m_control_group.Controls.Add(this.m_overshoot_numericUpDown);
			this.m_control_group.Controls.Add(this.m_maximum_velocity_label);
			this.m_control_group.Controls.Add(this.m_minimum_velocity_label);
			resources.ApplyResources(this.m_control_group, "m_control_group");
			this.m_control_group.Name = "m_control_group";
			this.m_control_group.TabStop = false;
			// 
			// m_bipolar_checkBox
			// 
			resources.ApplyResources(this.m_bipolar_checkBox, "m_bipolar_checkBox");
			this.m_bipolar_checkBox.Name = "m_bipolar_checkBox";
			this.m_bipolar_checkBox.UseVisualStyleBackColor = true;
			this.m_bipolar_checkBox.CheckedChanged += new System.EventHandler(this.m_bipolar_checkBox_CheckedChanged);
			// 
			// m_maximum_velocity_numericUpDown
			// 
			this.m_maximum_velocity_numericUpDown.DecimalPlaces = 1;
			this.m_maximum_velocity_numericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.m_maximum_velocity_numericUpDown, "m_maximum_velocity_numericUpDown");
			this.m_maximum_velocity_numericUpDown.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this.m_maximum_velocity_numericUpDown.Name = "m_maximum_velocity_numericUpDown";
			this.m_maximum_velocity_numericUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.m_maximum_velocity_numericUpDown.ValueChanged += new System.EventHandler(this.m_maximum_velocity_numericUpDown_ValueChanged);
			// 
			// m_minimum_velocity_numericUpDown
			// 
			this.m_minimum_velocity_numericUpDown.DecimalPlaces = 1;
			this.m_minimum_velocity_numericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.m_minimum_velocity_numericUpDown, "m_minimum_velocity_numericUpDown");
			this.m_minimum_velocity_numericUpDown.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this.m_minimum_velocity_numericUpDown.Name = "m_minimum_velocity_numericUpDown";
			this.m_minimum_velocity_numericUpDown.ValueChanged += new System.EventHandler(this.m_minimum_velocity_numericUpDown_ValueChanged);
			// 
			// m_overshoot_label
			// 
			resources.ApplyResources(this.m_overshoot_label, "m_overshoot_label");
			this.m_overshoot_label.Name = "m_overshoot_label";
			// 
			// m_overshoot_numericUpDown
			// 
			resources.ApplyResources(this.m_overshoot_numericUpDown, "m_overshoot_numericUpDown");
			this.m_overshoot_numericUpDown.Name = "m_overshoot_numericUpDown";
			this.m_overshoot_numericUpDown.ValueChanged += new System.EventHandler(this.m_overshoot_numericUpDown_ValueChanged);
			// 
			// m_maximum_velocity_label
			// 
			resources.ApplyResources(this.m_maximum_velocity_label, "m_maximum_velocity_label");
			this.m_maximum_velocity_label.Name = "m_maximum_velocity_label";
			// 
			// m_minimum_velocity_label
			// 
			resources.ApplyResources(this.m_minimum_velocity_label, "m_minimum_velocity_label");
			this.m_minimum_velocity_label.Name = "m_minimum_velocity_label";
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
			// VelocityRange
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_information_group);
			this.Controls.Add(this.m_control_group);
			this.Controls.Add(this.m_title_text);
			this.Name = "VelocityRange";
			this.m_control_group.ResumeLayout(false);
			this.m_control_group.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_maximum_velocity_numericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_minimum_velocity_numericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_overshoot_numericUpDown)).EndInit();
			this.m_information_group.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public VelocityRange(ReferenceControl parent)
		{
			InitializeComponent();
			m_parent = parent;
			// A bool defaults to false, so notifications are switched on here, only after the
			// designer has assigned the initial values.
			m_guard = true;
		}

		#region Control Event Callbacks

		private void m_bipolar_checkBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// The parent is called before any limits or values change, so at that moment the
			// minimum still holds its value from before the switch.
			if (m_guard)
				m_parent.ChangeBipolar();
			if (m_bipolar_checkBox.Checked)
			{
				// Example: maximum 100 and minimum 20. Setting the minimum's limit to 0 clamps it
				// to 0, and its handler, with the box checked and the guard on, sets the maximum
				// to 0. Restoring orig brings the maximum back to 100, and the minimum then
				// becomes -100.
				decimal orig = m_maximum_velocity_numericUpDown.Value;
				m_minimum_velocity_numericUpDown.Maximum = new decimal(0);
				m_minimum_velocity_numericUpDown.Minimum = -m_maximum_velocity_numericUpDown.Maximum;
				// make sure value is not overwritten
				m_maximum_velocity_numericUpDown.Value = orig;
				// The minimum is set explicitly because, when the guard is off, the maximum's
				// handler does no mirroring.
				m_minimum_velocity_numericUpDown.Value = -orig;
			}
			else
			{
				// A negative minimum left by bipolar mode becomes zero, which lies in both the
				// bipolar and unipolar ranges, so the value stays valid while the limits change.
				// A unipolar minimum, as when MaximumVelocity reapplies the limits, is kept.
				if (m_minimum_velocity_numericUpDown.Value < 0)
					m_minimum_velocity_numericUpDown.Value = new decimal(0);
				m_minimum_velocity_numericUpDown.Maximum = m_maximum_velocity_numericUpDown.Maximum;
				m_minimum_velocity_numericUpDown.Minimum = new decimal(0);
			}
		}

		private void m_minimum_velocity_numericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			if (m_guard)
				m_parent.ChangeMinimumVelocity();
			// Mirroring makes the other box's handler set this box to the value it already holds.
			// NumericUpDown raises no ValueChanged for an unchanged value, so the loop stops after
			// one round. In bipolar mode a single edit therefore notifies the parent for both
			// boxes.
			if (m_guard && m_bipolar_checkBox.Checked)
				m_maximum_velocity_numericUpDown.Value = -m_minimum_velocity_numericUpDown.Value;
		}

		private void m_maximum_velocity_numericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			if (m_guard)
				m_parent.ChangeMaximumVelocity();
			if (m_guard && m_bipolar_checkBox.Checked)
				m_minimum_velocity_numericUpDown.Value = -m_maximum_velocity_numericUpDown.Value;
		}

		private void m_overshoot_numericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			if (m_guard)
				m_parent.ChangeVelocityOvershoot();
		}
		#endregion

		#region Public Properties

		public bool Bipolar
		{
			get { return m_bipolar_checkBox.Checked; }
			set { m_bipolar_checkBox.Checked = value; }
		}

		public decimal MinimumVelocity
		{
			get { return m_minimum_velocity_numericUpDown.Value; }
			set 
			{ 
				// Out-of-range values are clamped to the box's current limits rather than passed
				// to NumericUpDown, which would throw. Example: with limits 0 to 100, 150 gives
				// 100 and -5 gives 0.
				if (value > m_minimum_velocity_numericUpDown.Maximum)
				{
					m_minimum_velocity_numericUpDown.Value = m_minimum_velocity_numericUpDown.Maximum;
				}
				else if (value < m_minimum_velocity_numericUpDown.Minimum)
				{
					m_minimum_velocity_numericUpDown.Value = m_minimum_velocity_numericUpDown.Minimum;
				}
				else
				{
					m_minimum_velocity_numericUpDown.Value = value;
				}
			}
		}

		public decimal MaximumVelocity
		{
			get { return m_maximum_velocity_numericUpDown.Value; }
			set 
			{
				// The value also becomes the new upper limit. Raising the limit first keeps the
				// new value in range, and in bipolar mode lowering the minimum's limit keeps the
				// mirrored minimum in range.
				if (value > m_maximum_velocity_numericUpDown.Maximum)
				{
					m_maximum_velocity_numericUpDown.Maximum = value;
					if (m_bipolar_checkBox.Checked)
						m_minimum_velocity_numericUpDown.Minimum = -value;
					m_maximum_velocity_numericUpDown.Value = value;
				}
				else
				{
					// When the value does not exceed the old limit, it is set first and the limit
					// is then lowered onto it, so the box never clamps it. Either way, the box's
					// limit ends equal to the maximum velocity.
					m_maximum_velocity_numericUpDown.Value = value;
					m_maximum_velocity_numericUpDown.Maximum = value;
				}
				// The replay refits the minimum's limits to the new maximum limit. In unipolar
				// mode with minimum 80, a new maximum of 50 clamps the minimum to 50. The handler
				// reads neither sender nor args, so passing null is fine, and the previous guard
				// value is restored afterwards.
				bool orig = m_guard;
				m_guard = false;
				this.m_bipolar_checkBox_CheckedChanged(null, null);
				m_guard = orig;
			}
		}

		public int VelocityOvershoot
		{
			// Convert.ToInt32 rounds a fractional decimal to the nearest integer, with halves
			// going to the even one.
			get { return (int)System.Convert.ToInt32(m_overshoot_numericUpDown.Value); }
			set
			{ 
				decimal val = (decimal)System.Convert.ToDecimal(value);
				// Clamps to the overshoot box's limits, in the same way as MinimumVelocity.
				if (val > m_overshoot_numericUpDown.Maximum)
				{
					m_overshoot_numericUpDown.Value = m_overshoot_numericUpDown.Maximum;
				}
				else if (val < m_overshoot_numericUpDown.Minimum)
				{
					m_overshoot_numericUpDown.Value = m_overshoot_numericUpDown.Minimum;
				}
				else
				{
					m_overshoot_numericUpDown.Value = val;
				}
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
			get 
			{
				// Equal values fail too. For example, bipolar mode with maximum 0 mirrors the
				// minimum to 0 and is rejected.
				if (m_maximum_velocity_numericUpDown.Value <= m_minimum_velocity_numericUpDown.Value)
					return false;
				return true;
			}
		}
		#endregion
	}
}
