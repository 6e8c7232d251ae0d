/*
 * Final wizard page holding a read-only, borderless title box and a label of closing instructions
 * built from resource strings. The owning ReferenceControl is passed in and kept. Callers set the
 * title text and colours through write-only properties, and Standalone chooses which instructions
 * appear.
 */
namespace References
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class ReferenceEnd : System.Windows.Forms.UserControl
	{
		private ReferenceControl m_parent;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox m_title_text;
		private System.Windows.Forms.Label m_end_label;

		public ReferenceEnd(ReferenceControl parent)
		{
			InitializeComponent();
			m_parent = parent;
		}

		public bool Standalone
		{
			set
			{
				// The label is rebuilt from scratch on each set, so repeated sets never pile up
				// text. The "next" line appears only when the value is false, between the done and
				// cancel lines.
				m_end_label.Text = Properties.Resources.ClickDone + "\n\n";
				if (!value)
					m_end_label.Text += Properties.Resources.ClickNext + "\n\n";
				m_end_label.Text += Properties.Resources.ClickCancel;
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
		/// Always reports valid, since this page holds no inputs.
		/// </summary>
		public bool ValidateSettings
		{
			get { return true; }
		}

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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ReferenceEnd));
			this.m_title_text = new System.Windows.Forms.TextBox();
			this.m_end_label = new System.Windows.Forms.Label();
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
			// m_end_label
			// 
			resources.ApplyResources(this.m_end_label, "m_end_label");
			this.m_end_label.Name = "m_end_label";
			// 
			// ReferenceEnd
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_end_label);
			this.Controls.Add(this.m_title_text);
			this.Name = "ReferenceEnd";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
