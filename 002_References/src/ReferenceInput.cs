namespace References
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Pulse follower page: the choice of the encoder that gives the reference. The parent fills
	/// the list with ClearReferenceInput and AddReferenceInput and is told of each change of the
	/// choice.
	/// </summary>
	public class ReferenceInput : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox m_title_text;
		private System.Windows.Forms.GroupBox m_control_group;
		private System.Windows.Forms.Label m_reference_input_label;
		private System.Windows.Forms.ComboBox m_reference_input_comboBox;
		private System.Windows.Forms.GroupBox m_information_group;
		private System.Windows.Forms.RichTextBox m_information_text;
		private ReferenceControl m_parent;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReferenceInput));
			this.m_title_text = new System.Windows.Forms.TextBox();
			this.m_control_group = new System.Windows.Forms.GroupBox();
			this.m_reference_input_label = new System.Windows.Forms.Label();
			this.m_reference_input_comboBox = new System.Windows.Forms.ComboBox();
			this.m_information_group = new System.Windows.Forms.GroupBox();
			this.m_information_text = new System.Windows.Forms.RichTextBox();
			this.m_control_group.SuspendLayout();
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
			this.m_control_group.Controls.Add(this.m_reference_input_comboBox);
			this.m_control_group.Controls.Add(this.m_reference_input_label);
			resources.ApplyResources(this.m_control_group, "m_control_group");
			this.m_control_group.Name = "m_control_group";
			this.m_control_group.TabStop = false;
			// 
			// m_reference_input_label
			// 
			resources.ApplyResources(this.m_reference_input_label, "m_reference_input_label");
			this.m_reference_input_label.Name = "m_reference_input_label";
			// 
			// m_reference_input_comboBox
			// 
			this.m_reference_input_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_reference_input_comboBox.FormattingEnabled = true;
			resources.ApplyResources(this.m_reference_input_comboBox, "m_reference_input_comboBox");
			this.m_reference_input_comboBox.Name = "m_reference_input_comboBox";
			this.m_reference_input_comboBox.SelectedIndexChanged += new System.EventHandler(this.m_reference_input_comboBox_SelectedIndexChanged);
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
			// ReferenceInput
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_information_group);
			this.Controls.Add(this.m_control_group);
			this.Controls.Add(this.m_title_text);
			this.Name = "ReferenceInput";
			this.m_control_group.ResumeLayout(false);
			this.m_information_group.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public ReferenceInput(ReferenceControl parent)
		{
			InitializeComponent();
			m_parent = parent;
			m_guard = true;
		}

		#region Control Event Callbacks

		private void m_reference_input_comboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_guard)
				m_parent.ChangeReferenceInput();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Empties the list. A choice that was made is cleared first, which tells the parent.
		/// </summary>
		public void ClearReferenceInput()
		{
			m_reference_input_comboBox.SelectedIndex = -1;
			m_reference_input_comboBox.Items.Clear();
		}

		/// <summary>
		/// Adds an encoder to the list without choosing it.
		/// </summary>
		public void AddReferenceInput(EncoderReference item, EncoderType type)
		{
			m_reference_input_comboBox.Items.Add(new ReferenceElement(item, type));
		}

		/// <summary>
		/// Chooses the listed encoder with this reference and type, which tells the parent. An
		/// encoder that is not listed leaves the choice as it was.
		/// </summary>
		public void SetReferenceInput(EncoderReference item, EncoderType type)
		{
			for (int i = 0; i < m_reference_input_comboBox.Items.Count; i++)
			{
				ReferenceElement element = (ReferenceElement)m_reference_input_comboBox.Items[i];
				if (element.Element == item && element.Type == type)
				{
					m_reference_input_comboBox.SelectedIndex = i;
					return;
				}
			}
			System.Diagnostics.Trace.Assert(false, "reference input not in list");
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// The chosen encoder, or none while nothing is chosen.
		/// </summary>
		public EncoderReference EncoderReference
		{
			get
			{
				ReferenceElement element = m_reference_input_comboBox.SelectedItem as ReferenceElement;
				return (element != null) ? element.Element : EncoderReference.none;
			}
		}

		/// <summary>
		/// The type of the chosen encoder, or Ab while nothing is chosen.
		/// </summary>
		public EncoderType EncoderType
		{
			get
			{
				ReferenceElement element = m_reference_input_comboBox.SelectedItem as ReferenceElement;
				return (element != null) ? element.Type : EncoderType.Ab;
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

		/// <summary>
		/// Valid once an encoder other than none is chosen.
		/// </summary>
		public bool ValidateSettings
		{
			get { return EncoderReference != EncoderReference.none; }
		}

		#endregion
	}
}
