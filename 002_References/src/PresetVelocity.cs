/*
 * Wraps eight numeric preset fields and their labels in one panel with a combo box offering 1, 2,
 * 4 or 8 active presets. Picking a count enables that many presets from the start of the list and
 * disables the rest. Edits to the count or to any preset value call back into the owning
 * ReferenceControl, but only after construction has finished and opened the m_guard gate. The
 * owner sets one minimum and maximum on every preset, reads and writes values by zero-based index,
 * and checks that the active presets lie within those limits.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace References
{
	/// <summary>
	/// PresetVelocity control.
	/// </summary>
	public class PresetVelocity : UserControl
	{
		// type to store preset velocities control elements
		private List<Control> m_presets = new List<Control>();
		/// <summary>
		/// Index-aligned with m_presets: entry i here is the label for preset i, and both enable
		/// loops depend on the two lists sharing that order.
		/// </summary>
		private List<Control> m_labels = new List<Control>();

		private ReferenceControl m_parent;				// reference control
		/// <summary>
		/// Stays false until the constructor ends, so change events raised during setup never reach
		/// the parent.
		/// </summary>
		private bool m_guard;							// control of range events

		/// <summary>
		/// Init
		/// </summary>
		/// <param name="parent">control</param>
		public PresetVelocity(ReferenceControl parent)
		{
			// Must run before PopulateNoOfPresets, which stores the designer-created controls;
			// without it both lists would hold nulls.
			InitializeComponent();

			m_parent = parent;

			PopulateNoOfPresets();

			// Opened only after PopulateNoOfPresets, so its initial SelectedIndex assignment
			// updates the enabled states without notifying the parent.
			m_guard = true;
		}

		// populate the no of presets controls
		private void PopulateNoOfPresets()
		{
			// populate the controls
			m_presets.Clear();
			m_presets.Add(m_preset_1_numericUpDown);
			m_presets.Add(m_preset_2_numericUpDown);
			m_presets.Add(m_preset_3_numericUpDown);
			m_presets.Add(m_preset_4_numericUpDown);
			m_presets.Add(m_preset_5_numericUpDown);
			m_presets.Add(m_preset_6_numericUpDown);
			m_presets.Add(m_preset_7_numericUpDown);
			m_presets.Add(m_preset_8_numericUpDown);

			m_labels.Clear();
			m_labels.Add(m_preset_1_label);
			m_labels.Add(m_preset_2_label);
			m_labels.Add(m_preset_3_label);
			m_labels.Add(m_preset_4_label);
			m_labels.Add(m_preset_5_label);
			m_labels.Add(m_preset_6_label);
			m_labels.Add(m_preset_7_label);
			m_labels.Add(m_preset_8_label);

			// fill no of presets list
			m_no_of_presets_comboBox.Items.Clear();
			// Items are boxed ints, and every (int) cast on them relies on that. The index 3
			// selected below is 8, so all presets start enabled.
			m_no_of_presets_comboBox.Items.Add(1);
			m_no_of_presets_comboBox.Items.Add(2);
			m_no_of_presets_comboBox.Items.Add(4);
			m_no_of_presets_comboBox.Items.Add(8);

			// set one oif the elements
			m_no_of_presets_comboBox.SelectedIndex = 3;
		}

		/// <summary>
		/// Preset velocity count change event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_no_of_presets_comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// An index of -1 (no selection) would throw here. Example: index 2 gives count 4,
			// enabling presets 0–3 and disabling 4–7.
			int count = (int) m_no_of_presets_comboBox.Items[m_no_of_presets_comboBox.SelectedIndex];
			Trace.Assert((count >= 1) && (count <= m_presets.Count), "bad count");

			// enable the presets
			for( int i = 0; i < m_presets.Count; i++ )
			{
				m_presets[i].Enabled = (i < count);
			}

			// enable the labels
			for( int i = 0; i < m_labels.Count; i++ )
			{
				m_labels[i].Enabled = (i < count);
			}

			// notify parent
			if( m_guard )
			{
				// reset any range checking
				m_parent.ChangeNoOfPresetVelocities();
			}
		}

		/// <summary>
		/// Preset velocity range event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_preset_numericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			// notify parent
			if( m_guard )
			{
				// reset any range checking
				m_parent.ChangePresetVelocities();
			}
		}

		/// <summary>
		/// Property to set or get the number of preset velocities.
		/// </summary>
		public int NoOfPresetVelocities
		{
			get
			{
				// get number chosen
				return (int) m_no_of_presets_comboBox.Items[m_no_of_presets_comboBox.SelectedIndex];
			}

			set
			{
				// find nearest value without exceeding it
				int select = -1;
				// Scans from the largest item down and picks the largest count not above value.
				// For example, 5 skips 8 and selects 4, while 8 or more selects 8. Changing
				// SelectedIndex fires SelectedIndexChanged, which updates the enabled states and
				// may notify the parent.
				for(int i = m_no_of_presets_comboBox.Items.Count - 1; i >= 0 ; i--)
				{
					int count = (int) m_no_of_presets_comboBox.Items[i];
					if( value >= count )
					{
						// Only marks that a match was found; the fallback below tests it for sign.
						select = 1;
						m_no_of_presets_comboBox.SelectedIndex = i;
						break;
					}
				}

				// if value is out of range use 1
				if( select < 0 )
				{
					// Reached when value is below 1, for example 0 or a negative number, and
					// selects a single preset.
					m_no_of_presets_comboBox.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Property to set minimum velocity.
		/// </summary>
		public decimal MinimumVelocity
		{
			// Applies to all eight presets, including disabled ones. NumericUpDown pulls a Value
			// lying outside new limits back inside them, which can raise ValueChanged.
			set
			{
				// set on all ranges
				foreach(Control control in m_presets)
				{
					((NumericUpDown)control).Minimum = value;
				}
			}
		}

		/// <summary>
		/// Property to set maximum velocity.
		/// </summary>
		public decimal MaximumVelocity
		{
			set
			{
				// set on all ranges
				foreach(Control control in m_presets)
				{
					((NumericUpDown)control).Maximum = value;
				}
			}
		}

		/// <summary>
		/// Method to get a given preset velocity.
		/// </summary>
		/// <param name="index">element index</param>
		/// <returns>preset velocity value</returns>
		public decimal VelocityPreset(int index)
		{
			// Trace.Assert reports the failure but lets execution continue, so the check below
			// still guards the lookup and a bad index yields 0.
			Trace.Assert((index >= 0) && (index < m_presets.Count), "index out of range");

			// find indexed control
			decimal velocity = 0;
			if( (index >= 0) && (index < m_presets.Count) )
			{
				// fetch value
				NumericUpDown number = (NumericUpDown) m_presets[index];
				// Returns the stored value whether or not this preset is currently enabled.
				velocity = number.Value;
			}

			// return value
			return velocity;
		}

		/// <summary>
		/// Method to set a given preset velocity.
		/// </summary>
		/// <param name="index">element index</param>
		/// <param name="velocity">preset velocity</param>
		public void VelocityPreset(int index, decimal velocity)
		{
			Trace.Assert((index >= 0) && (index < m_presets.Count), "index out of range");

			// find indexed control
			if( (index >= 0) && (index < m_presets.Count) )
			{
				// set value
				NumericUpDown number = (NumericUpDown) m_presets[index];
				// Clamps first because NumericUpDown rejects an out-of-range Value. With limits 0
				// to 100, an input of 150 stores 100. Any actual change fires ValueChanged and,
				// once m_guard is open, ChangePresetVelocities.
				if( velocity < number.Minimum )
				{
					number.Value = number.Minimum;
				}
				else if( velocity > number.Maximum )
				{
					number.Value = number.Maximum;
				}
				else
				{
					number.Value = velocity;
				}
			}
		}

		/// <summary>
		/// Property to set title text.
		/// </summary>
		public string TitleText
		{
			set
			{
				// set property
				m_title_text.Text = value;
			}
		}

		/// <summary>
		/// Property to set title text colour.
		/// </summary>
		public System.Drawing.Color TitleForeColour
		{
			set
			{
				// set property
				m_title_text.ForeColor = value;
			}
		}

		/// <summary>
		/// Property to set title background colour.
		/// </summary>
		public System.Drawing.Color TitleBackColour
		{
			set
			{
				// set property
				m_title_text.BackColor = value;
			}
		}

		/// <summary>
		/// Method to check preset velocities.
		/// </summary>
		public bool ValidateSettings
		{
			get
			{
				// check number of presets
				bool valid = true;
				// Only the first count presets are checked, so values in disabled presets never
				// affect the result.
				int count = (int) m_no_of_presets_comboBox.Items[m_no_of_presets_comboBox.SelectedIndex];
				Trace.Assert((count >= 1) && (count <= m_presets.Count), "bad count");

				for( int i = 0; i < count; i++ )
				{
					// extract element
					NumericUpDown number = (NumericUpDown) m_presets[i];

					// check value is in range
					if( (number.Value < number.Minimum) || (number.Value > number.Maximum) )
					{
						// Stops at the first preset found outside its limits; one such preset
						// makes the whole set invalid.
						valid = false;
						break;
					}
				}

				// return validiaty
				return valid;
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is never assigned in InitializeComponent, so the null check is what lets
			// this run without failing.
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PresetVelocity));
			this.m_title_text = new System.Windows.Forms.TextBox();
			this.m_information_group = new System.Windows.Forms.GroupBox();
			this.m_information_text = new System.Windows.Forms.RichTextBox();
			this.m_control_group = new System.Windows.Forms.GroupBox();
			this.m_preset_8_numericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_preset_8_label = new System.Windows.Forms.Label();
			this.m_preset_7_numericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_preset_7_label = new System.Windows.Forms.Label();
			this.m_preset_6_numericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_preset_6_label = new System.Windows.Forms.Label();
			this.m_preset_5_numericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_preset_5_label = new System.Windows.Forms.Label();
			this.m_preset_4_numericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_preset_4_label = new System.Windows.Forms.Label();
			this.m_preset_3_numericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_preset_3_label = new System.Windows.Forms.Label();
			this.m_preset_2_numericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_preset_2_label = new System.Windows.Forms.Label();
			this.m_no_of_presets_comboBox = new System.Windows.Forms.ComboBox();
			this.m_preset_1_numericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_preset_1_label = new System.Windows.Forms.Label();
			this.m_no_of_presets_label = new System.Windows.Forms.Label();
			this.m_information_group.SuspendLayout();
			this.m_control_group.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_preset_8_numericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_preset_7_numericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_preset_6_numericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_preset_5_numericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_preset_4_numericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_preset_3_numericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_preset_2_numericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_preset_1_numericUpDown)).BeginInit();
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
			// m_control_group
			// 
			this.m_control_group.Controls.Add(this.m_preset_8_numericUpDown);
			this.m_control_group.Controls.Add(this.m_preset_8_label);
			this.m_control_group.Controls.Add(this.m_preset_7_numericUpDown);
			this.m_control_group.Controls.Add(this.m_preset_7_label);
			this.m_control_group.Controls.Add(this.m_preset_6_numericUpDown);
			this.m_control_group.Controls.Add(this.m_preset_6_label);
			this.m_control_group.Controls.Add(this.m_preset_5_numericUpDown);
			this.m_control_group.Controls.Add(this.m_preset_5_label);
			this.m_control_group.Controls.Add(this.m_preset_4_numericUpDown);
			this.m_control_group.Controls.Add(this.m_preset_4_label);
			this.m_control_group.Controls.Add(this.m_preset_3_numericUpDown);
			this.m_control_group.Controls.Add(this.m_preset_3_label);
			this.m_control_group.Controls.Add(this.m_preset_2_numericUpDown);
			this.m_control_group.Controls.Add(this.m_preset_2_label);
			this.m_control_group.Controls.Add(this.m_no_of_presets_comboBox);
			this.m_control_group.Controls.Add(this.m_preset_1_numericUpDown);
			this.m_control_group.Controls.Add(this.m_preset_1_label);
			this.m_control_group.Controls.Add(this.m_no_of_presets_label);
			resources.ApplyResources(this.m_control_group, "m_control_group");
			this.m_control_group.Name = "m_control_group";
			this.m_control_group.TabStop = false;
			// 
			// m_preset_8_numericUpDown
			// 
			this.m_preset_8_numericUpDown.DecimalPlaces = 1;
			this.m_preset_8_numericUpDown.Increment = new decimal(new int[] {1,
            0,
            0,
            65536});
			resources.ApplyResources(this.m_preset_8_numericUpDown, "m_preset_8_numericUpDown");
			this.m_preset_8_numericUpDown.Name = "m_preset_8_numericUpDown";
			this.m_preset_8_numericUpDown.ValueChanged += new System.EventHandler(this.m_preset_numericUpDown_ValueChanged);
			// 
			// m_preset_8_label
			// 
			resources.ApplyResources(this.m_preset_8_label, "m_preset_8_label");
			this.m_preset_8_label.Name = "m_preset_8_label";
			// 
			// m_preset_7_numericUpDown
			// 
			this.m_preset_7_numericUpDown.DecimalPlaces = 1;
			this.m_preset_7_numericUpDown.Increment = new decimal(new int[] {1,
            0,
            0,
            65536});
			resources.ApplyResources(this.m_preset_7_numericUpDown, "m_preset_7_numericUpDown");
			this.m_preset_7_numericUpDown.Name = "m_preset_7_numericUpDown";
			this.m_preset_7_numericUpDown.ValueChanged += new System.EventHandler(this.m_preset_numericUpDown_ValueChanged);
			// 
			// m_preset_7_label
			// 
			resources.ApplyResources(this.m_preset_7_label, "m_preset_7_label");
			this.m_preset_7_label.Name = "m_preset_7_label";
			// 
			// m_preset_6_numericUpDown
			// 
			this.m_preset_6_numericUpDown.DecimalPlaces = 1;
			this.m_preset_6_numericUpDown.Increment = new decimal(new int[] {1,
            0,
            0,
            65536});
			resources.ApplyResources(this.m_preset_6_numericUpDown, "m_preset_6_numericUpDown");
			this.m_preset_6_numericUpDown.Name = "m_preset_6_numericUpDown";
			this.m_preset_6_numericUpDown.ValueChanged += new System.EventHandler(this.m_preset_numericUpDown_ValueChanged);
			// 
			// m_preset_6_label
			// 
			resources.ApplyResources(this.m_preset_6_label, "m_preset_6_label");
			this.m_preset_6_label.Name = "m_preset_6_label";
			// 
			// m_preset_5_numericUpDown
			// 
			this.m_preset_5_numericUpDown.DecimalPlaces = 1;
			this.m_preset_5_numericUpDown.Increment = new decimal(new int[] {1,
            0,
            0,
            65536});
			resources.ApplyResources(this.m_preset_5_numericUpDown, "m_preset_5_numericUpDown");
			this.m_preset_5_numericUpDown.Name = "m_preset_5_numericUpDown";
			this.m_preset_5_numericUpDown.ValueChanged += new System.EventHandler(this.m_preset_numericUpDown_ValueChanged);
			// 
			// m_preset_5_label
			// 
			resources.ApplyResources(this.m_preset_5_label, "m_preset_5_label");
			this.m_preset_5_label.Name = "m_preset_5_label";
			// 
			// m_preset_4_numericUpDown
			// 
			this.m_preset_4_numericUpDown.DecimalPlaces = 1;
			this.m_preset_4_numericUpDown.Increment = new decimal(new int[] {1,
            0,
            0,
            65536});
			resources.ApplyResources(this.m_preset_4_numericUpDown, "m_preset_4_numericUpDown");
			this.m_preset_4_numericUpDown.Name = "m_preset_4_numericUpDown";
			this.m_preset_4_numericUpDown.ValueChanged += new System.EventHandler(this.m_preset_numericUpDown_ValueChanged);
			// 
			// m_preset_4_label
			// 
			resources.ApplyResources(this.m_preset_4_label, "m_preset_4_label");
			this.m_preset_4_label.Name = "m_preset_4_label";
			// 
			// m_preset_3_numericUpDown
			// 
			this.m_preset_3_numericUpDown.DecimalPlaces = 1;
			this.m_preset_3_numericUpDown.Increment = new decimal(new int[] {1,
            0,
            0,
            65536});
			resources.ApplyResources(this.m_preset_3_numericUpDown, "m_preset_3_numericUpDown");
			this.m_preset_3_numericUpDown.Name = "m_preset_3_numericUpDown";
			this.m_preset_3_numericUpDown.ValueChanged += new System.EventHandler(this.m_preset_numericUpDown_ValueChanged);
			// 
			// m_preset_3_label
			// 
			resources.ApplyResources(this.m_preset_3_label, "m_preset_3_label");
			this.m_preset_3_label.Name = "m_preset_3_label";
			// 
			// m_preset_2_numericUpDown
			// 
			this.m_preset_2_numericUpDown.DecimalPlaces = 1;
			this.m_preset_2_numericUpDown.Increment = new decimal(new int[] {1,
            0,
            0,
            65536});
			resources.ApplyResources(this.m_preset_2_numericUpDown, "m_preset_2_numericUpDown");
			this.m_preset_2_numericUpDown.Name = "m_preset_2_numericUpDown";
			this.m_preset_2_numericUpDown.ValueChanged += new System.EventHandler(this.m_preset_numericUpDown_ValueChanged);
			// 
			// m_preset_2_label
			// 
			resources.ApplyResources(this.m_preset_2_label, "m_preset_2_label");
			this.m_preset_2_label.Name = "m_preset_2_label";
			// 
			// m_no_of_presets_comboBox
			// 
			this.m_no_of_presets_comboBox.AutoCompleteCustomSource.AddRange(new string[] {
            resources.GetString("m_no_of_presets_comboBox.AutoCompleteCustomSource"),
            resources.GetString("m_no_of_presets_comboBox.AutoCompleteCustomSource1"),
            resources.GetString("m_no_of_presets_comboBox.AutoCompleteCustomSource2"),
            resources.GetString("m_no_of_presets_comboBox.AutoCompleteCustomSource3")});
			this.m_no_of_presets_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_no_of_presets_comboBox.FormattingEnabled = true;
			resources.ApplyResources(this.m_no_of_presets_comboBox, "m_no_of_presets_comboBox");
			this.m_no_of_presets_comboBox.Name = "m_no_of_presets_comboBox";
			this.m_no_of_presets_comboBox.SelectedIndexChanged += new System.EventHandler(this.m_no_of_presets_comboBox_SelectedIndexChanged);
			// 
			// m_preset_1_numericUpDown
			// 
			this.m_preset_1_numericUpDown.DecimalPlaces = 1;
			this.m_preset_1_numericUpDown.Increment = new decimal(new int[] {1,
            0,
            0,
            65536});
			resources.ApplyResources(this.m_preset_1_numericUpDown, "m_preset_1_numericUpDown");
			this.m_preset_1_numericUpDown.Name = "m_preset_1_numericUpDown";
			this.m_preset_1_numericUpDown.ValueChanged += new System.EventHandler(this.m_preset_numericUpDown_ValueChanged);
			// 
			// m_preset_1_label
			// 
			resources.ApplyResources(this.m_preset_1_label, "m_preset_1_label");
			this.m_preset_1_label.Name = "m_preset_1_label";
			// 
			// m_no_of_presets_label
			// 
			resources.ApplyResources(this.m_no_of_presets_label, "m_no_of_presets_label");
			this.m_no_of_presets_label.Name = "m_no_of_presets_label";
			// 
			// PresetVelocity
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_control_group);
			this.Controls.Add(this.m_information_group);
			this.Controls.Add(this.m_title_text);
			this.Name = "PresetVelocity";
			this.m_information_group.ResumeLayout(false);
			this.m_control_group.ResumeLayout(false);
			this.m_control_group.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_preset_8_numericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_preset_7_numericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_preset_6_numericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_preset_5_numericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_preset_4_numericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_preset_3_numericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_preset_2_numericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_preset_1_numericUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Member variables
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox m_title_text;
		private System.Windows.Forms.GroupBox m_information_group;
		private System.Windows.Forms.RichTextBox m_information_text;
		private System.Windows.Forms.GroupBox m_control_group;
		private System.Windows.Forms.ComboBox m_no_of_presets_comboBox;
		private System.Windows.Forms.NumericUpDown m_preset_1_numericUpDown;
		private System.Windows.Forms.Label m_preset_1_label;
		private System.Windows.Forms.Label m_no_of_presets_label;
		private System.Windows.Forms.NumericUpDown m_preset_4_numericUpDown;
		private System.Windows.Forms.Label m_preset_4_label;
		private System.Windows.Forms.NumericUpDown m_preset_3_numericUpDown;
		private System.Windows.Forms.Label m_preset_3_label;
		private System.Windows.Forms.NumericUpDown m_preset_2_numericUpDown;
		private System.Windows.Forms.Label m_preset_2_label;
		private System.Windows.Forms.NumericUpDown m_preset_8_numericUpDown;
		private System.Windows.Forms.Label m_preset_8_label;
		private System.Windows.Forms.NumericUpDown m_preset_7_numericUpDown;
		private System.Windows.Forms.Label m_preset_7_label;
		private System.Windows.Forms.NumericUpDown m_preset_6_numericUpDown;
		private System.Windows.Forms.Label m_preset_6_label;
		private System.Windows.Forms.NumericUpDown m_preset_5_numericUpDown;
		private System.Windows.Forms.Label m_preset_5_label;
		#endregion
	}
}
