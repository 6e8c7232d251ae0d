/*
 * Presents four pulse-follower settings, a ratio numerator and denominator in numeric boxes and
 * position control and direction polarity in drop-down lists, and exposes each one as a property
 * for the parent ReferenceControl to read and write. Any change to a control, whether typed by the
 * user or made through a property setter, calls the matching Change method on the parent, but only
 * once the constructor has set m_guard. The ratio setters clamp through SetLimited and show a red
 * message beside the box when clamping was needed.
 */
namespace References
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Pulse follower page: the ratio that scales the reference, the position control and the
	/// direction polarity. The parent is told of each change.
	/// </summary>
	public class PulseFollowerSynchronisation : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox m_title_text;
		private System.Windows.Forms.GroupBox m_control_group;
		private System.Windows.Forms.Label m_ratio_numerator_label;
		private System.Windows.Forms.NumericUpDown m_ratio_numerator_numericUpDown;
		private System.Windows.Forms.Label m_ratio_numerator_message_label;
		private System.Windows.Forms.Label m_ratio_denominator_label;
		private System.Windows.Forms.NumericUpDown m_ratio_denominator_numericUpDown;
		private System.Windows.Forms.Label m_ratio_denominator_message_label;
		private System.Windows.Forms.Label m_position_control_label;
		private System.Windows.Forms.ComboBox m_position_control_comboBox;
		private System.Windows.Forms.Label m_direction_polarity_label;
		private System.Windows.Forms.ComboBox m_direction_polarity_comboBox;
		private System.Windows.Forms.GroupBox m_information_group;
		private System.Windows.Forms.RichTextBox m_information_text;
		/// <summary>
		/// Receives a ChangeRatioNumerator, ChangeRatioDenominator, ChangePositionControl or
		/// ChangeDirectionPolarity call from the event handlers below.
		/// </summary>
		private ReferenceControl m_parent;
		/// <summary>
		/// False while InitializeComponent and the list filling in the constructor raise events, so
		/// none of those reach the parent; true for the rest of the control's life.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PulseFollowerSynchronisation));
			this.m_title_text = new System.Windows.Forms.TextBox();
			this.m_control_group = new System.Windows.Forms.GroupBox();
			this.m_ratio_numerator_label = new System.Windows.Forms.Label();
			this.m_ratio_numerator_numericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_ratio_numerator_message_label = new System.Windows.Forms.Label();
			this.m_ratio_denominator_label = new System.Windows.Forms.Label();
			this.m_ratio_denominator_numericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_ratio_denominator_message_label = new System.Windows.Forms.Label();
			this.m_position_control_label = new System.Windows.Forms.Label();
			this.m_position_control_comboBox = new System.Windows.Forms.ComboBox();
			this.m_direction_polarity_label = new System.Windows.Forms.Label();
			this.m_direction_polarity_comboBox = new System.Windows.Forms.ComboBox();
			this.m_information_group = new System.Windows.Forms.GroupBox();
			this.m_information_text = new System.Windows.Forms.RichTextBox();
			this.m_control_group.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ratio_numerator_numericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ratio_denominator_numericUpDown)).BeginInit();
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
			this.m_control_group.Controls.Add(this.m_ratio_numerator_label);
			this.m_control_group.Controls.Add(this.m_ratio_numerator_numericUpDown);
			this.m_control_group.Controls.Add(this.m_ratio_numerator_message_label);
			this.m_control_group.Controls.Add(this.m_ratio_denominator_label);
			this.m_control_group.Controls.Add(this.m_ratio_denominator_numericUpDown);
			this.m_control_group.Controls.Add(this.m_ratio_denominator_message_label);
			this.m_control_group.Controls.Add(this.m_position_control_label);
			this.m_control_group.Controls.Add(this.m_position_control_comboBox);
			this.m_control_group.Controls.Add(this.m_direction_polarity_label);
			this.m_control_group.Controls.Add(this.m_direction_polarity_comboBox);
			resources.ApplyResources(this.m_control_group, "m_control_group");
			this.m_control_group.Name = "m_control_group";
			this.m_control_group.TabStop = false;
			// 
			// m_ratio_numerator_label
			// 
			resources.ApplyResources(this.m_ratio_numerator_label, "m_ratio_numerator_label");
			this.m_ratio_numerator_label.Name = "m_ratio_numerator_label";
			// 
			// m_ratio_numerator_numericUpDown
			// 
			// 0.000 to 4.000 in steps of 0.001, starting at 1.000.
			this.m_ratio_numerator_numericUpDown.DecimalPlaces = 3;
			this.m_ratio_numerator_numericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
			resources.ApplyResources(this.m_ratio_numerator_numericUpDown, "m_ratio_numerator_numericUpDown");
			this.m_ratio_numerator_numericUpDown.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.m_ratio_numerator_numericUpDown.Name = "m_ratio_numerator_numericUpDown";
			this.m_ratio_numerator_numericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_ratio_numerator_numericUpDown.ValueChanged += new System.EventHandler(this.m_ratio_numerator_numericUpDown_ValueChanged);
			// 
			// m_ratio_numerator_message_label
			// 
			this.m_ratio_numerator_message_label.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.m_ratio_numerator_message_label, "m_ratio_numerator_message_label");
			this.m_ratio_numerator_message_label.Name = "m_ratio_numerator_message_label";
			// 
			// m_ratio_denominator_label
			// 
			resources.ApplyResources(this.m_ratio_denominator_label, "m_ratio_denominator_label");
			this.m_ratio_denominator_label.Name = "m_ratio_denominator_label";
			// 
			// m_ratio_denominator_numericUpDown
			// 
			// 0.002 (the first value above 0.001) to 1.000 in steps of 0.001, starting at 1.000.
			this.m_ratio_denominator_numericUpDown.DecimalPlaces = 3;
			this.m_ratio_denominator_numericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
			resources.ApplyResources(this.m_ratio_denominator_numericUpDown, "m_ratio_denominator_numericUpDown");
			this.m_ratio_denominator_numericUpDown.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_ratio_denominator_numericUpDown.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            196608});
			this.m_ratio_denominator_numericUpDown.Name = "m_ratio_denominator_numericUpDown";
			this.m_ratio_denominator_numericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_ratio_denominator_numericUpDown.ValueChanged += new System.EventHandler(this.m_ratio_denominator_numericUpDown_ValueChanged);
			// 
			// m_ratio_denominator_message_label
			// 
			this.m_ratio_denominator_message_label.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.m_ratio_denominator_message_label, "m_ratio_denominator_message_label");
			this.m_ratio_denominator_message_label.Name = "m_ratio_denominator_message_label";
			// 
			// m_position_control_label
			// 
			resources.ApplyResources(this.m_position_control_label, "m_position_control_label");
			this.m_position_control_label.Name = "m_position_control_label";
			// 
			// m_position_control_comboBox
			// 
			this.m_position_control_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_position_control_comboBox.FormattingEnabled = true;
			resources.ApplyResources(this.m_position_control_comboBox, "m_position_control_comboBox");
			this.m_position_control_comboBox.Name = "m_position_control_comboBox";
			this.m_position_control_comboBox.SelectedIndexChanged += new System.EventHandler(this.m_position_control_comboBox_SelectedIndexChanged);
			// 
			// m_direction_polarity_label
			// 
			resources.ApplyResources(this.m_direction_polarity_label, "m_direction_polarity_label");
			this.m_direction_polarity_label.Name = "m_direction_polarity_label";
			// 
			// m_direction_polarity_comboBox
			// 
			this.m_direction_polarity_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_direction_polarity_comboBox.FormattingEnabled = true;
			resources.ApplyResources(this.m_direction_polarity_comboBox, "m_direction_polarity_comboBox");
			this.m_direction_polarity_comboBox.Name = "m_direction_polarity_comboBox";
			this.m_direction_polarity_comboBox.SelectedIndexChanged += new System.EventHandler(this.m_direction_polarity_comboBox_SelectedIndexChanged);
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
			// PulseFollowerSynchronisation
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_information_group);
			this.Controls.Add(this.m_control_group);
			this.Controls.Add(this.m_title_text);
			this.Name = "PulseFollowerSynchronisation";
			this.m_control_group.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_ratio_numerator_numericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ratio_denominator_numericUpDown)).EndInit();
			this.m_information_group.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public PulseFollowerSynchronisation(ReferenceControl parent)
		{
			InitializeComponent();
			m_parent = parent;

			// Item index = enum value, for both lists.
			m_position_control_comboBox.Items.Add(Properties.Resources.NonRigid);
			m_position_control_comboBox.Items.Add(Properties.Resources.Rigid);
			// Adding items selects nothing, so without this the PositionControl getter would cast
			// index -1; the same holds for the polarity list below.
			m_position_control_comboBox.SelectedIndex = (int)PositionControl.non_rigid;
			m_direction_polarity_comboBox.Items.Add(Properties.Resources.NonInverted);
			m_direction_polarity_comboBox.Items.Add(Properties.Resources.Inverted);
			m_direction_polarity_comboBox.SelectedIndex = (int)DirectionPolarity.non_inverted;

			// Set last, so the initial selections above raise no parent notifications.
			m_guard = true;
		}

		/// <summary>
		/// Sets the box to the value brought into its limits. Returns the message for a value that
		/// had to be changed (too large, or too small to be valid), or an empty string.
		/// </summary>
		private static string SetLimited(NumericUpDown box, decimal value)
		{
			string message = "";
			// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum to Maximum,
			// so the value is clamped first: 5 into the numerator box gives 4 and TooLarge, -1
			// gives 0 and Invalid, and 0.0005 into the denominator box gives 0.002 and Invalid.
			if (value > box.Maximum)
			{
				value = box.Maximum;
				message = Properties.Resources.TooLarge;
			}
			else if (value < box.Minimum)
			{
				value = box.Minimum;
				message = Properties.Resources.Invalid;
			}
			// When the clamped value differs from the current one, ValueChanged fires here and
			// clears the message label, and the property setter then writes the returned message,
			// so the message survives; an equal value raises no event and reaches no parent.
			box.Value = value;
			return message;
		}

		#region Control Event Callbacks

		private void m_ratio_numerator_numericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			// Cleared on every change, so a clamp message lasts only until the value next moves.
			m_ratio_numerator_message_label.Text = "";
			if (m_guard)
				m_parent.ChangeRatioNumerator();
		}

		private void m_ratio_denominator_numericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			m_ratio_denominator_message_label.Text = "";
			if (m_guard)
				m_parent.ChangeRatioDenominator();
		}

		private void m_position_control_comboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Also fires when the PositionControl setter picks a different index, so the parent is
			// told of writes made from code too.
			if (m_guard)
				m_parent.ChangePositionControl();
		}

		private void m_direction_polarity_comboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_guard)
				m_parent.ChangeDirectionPolarity();
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// 0 to 4. A value outside is brought to the nearer limit and a message shows beside the box
		/// until the value next changes.
		/// </summary>
		public decimal RatioNumerator
		{
			get { return m_ratio_numerator_numericUpDown.Value; }
			set { m_ratio_numerator_message_label.Text = SetLimited(m_ratio_numerator_numericUpDown, value); }
		}

		/// <summary>
		/// Above 0.001 and at most 1, handled as RatioNumerator.
		/// </summary>
		public decimal RatioDenominator
		{
			get { return m_ratio_denominator_numericUpDown.Value; }
			set { m_ratio_denominator_message_label.Text = SetLimited(m_ratio_denominator_numericUpDown, value); }
		}

		public PositionControl PositionControl
		{
			// The cast relies on the constructor adding items in enum order; a set outside the two
			// items throws from the ComboBox instead of being clamped as the ratios are.
			get { return (PositionControl)m_position_control_comboBox.SelectedIndex; }
			set { m_position_control_comboBox.SelectedIndex = (int)value; }
		}

		public DirectionPolarity DirectionPolarity
		{
			get { return (DirectionPolarity)m_direction_polarity_comboBox.SelectedIndex; }
			set { m_direction_polarity_comboBox.SelectedIndex = (int)value; }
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

		/// <summary>
		/// The boxes keep the ratio within the ranges that the parent writes to the drive.
		/// </summary>
		public bool ValidateSettings
		{
			get
			{
				// With the limits set in InitializeComponent, the boxes can only hold 0 to 4 and
				// 0.002 to 1, so this is true unless those limits change; the lowest denominator,
				// 0.002, passes the test against 0.001.
				return RatioNumerator >= 0m && RatioNumerator <= 4m &&
				       RatioDenominator > 0.001m && RatioDenominator <= 1m;
			}
		}

		#endregion
	}
}
