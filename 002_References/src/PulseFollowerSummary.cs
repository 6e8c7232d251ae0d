/*
 * A user control that shows, in a read-only rich text box, which connector pins carry which
 * encoder signals for the chosen encoder reference and encoder type. Setting either the
 * EncoderReference or the EncoderType property stores the value and rebuilds the text at once
 * through InformationText. InformationText picks a helper for the drive connector, the
 * encoder-plus option or the universal-encoder-plus option. Each helper then switches on the
 * encoder type to write a pin table or a "not supported" message. ValidateSettings reads the same
 * two fields and accepts only the combinations for which a pin table is produced.
 */
using System.Windows.Forms;

namespace References
{
	/// <summary>
	/// Pulse follower summary panel
	/// </summary>
	public class PulseFollowerSummary : UserControl
	{
		#region Private data

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private TextBox		m_title_text;						// title text box
		private GroupBox	m_information_group;				// group box containing the information
		private RichTextBox	m_information_text;					// information text box
		private Label		m_conflict_label;					// conflict warning label

		private ReferenceControl	m_parent;					// parent container
		/// <summary>
		/// These two fields are the only inputs to InformationText and ValidateSettings. Each is
		/// written only by its own property setter, so until that setter runs it holds the enum's
		/// default value.
		/// </summary>
		private EncoderReference	m_encoder_reference;		// encoder reference
		private EncoderType			m_encoder_type;				// encoder type

		#endregion

		#region Destructor

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		/// <param name="disposing">
		/// true if managed resources should be disposed; otherwise, false
		/// </param>
		protected override void Dispose( bool disposing )
		{
			// disposing is true when called through Dispose() rather than from the finalizer, and
			// only then is it valid to dispose other managed objects such as the designer
			// container.
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			// Always runs, whatever the value of disposing, so the base control still releases its
			// own handle and child controls.
			base.Dispose(disposing);
		}

		#endregion

		#region GUI Design Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PulseFollowerSummary));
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
			// PulseFollowerSummary
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_conflict_label);
			this.Controls.Add(this.m_information_group);
			this.Controls.Add(this.m_title_text);
			this.Name = "PulseFollowerSummary";
			this.m_information_group.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Constructor

		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="parent">Parent container</param>
		public PulseFollowerSummary(ReferenceControl parent)
		{
			// Must run before either property setter is used, because the setters call
			// InformationText, which writes to m_information_text.
			InitializeComponent();

			// save parent
			m_parent = parent;
		}

		#endregion

		#region Utility functions

		/// <summary>
		/// Drive encoder connector reference
		/// </summary>
		private void DriveReference()
		{
			// Assigned rather than appended, so any summary from an earlier call is discarded; the
			// heading and a blank line come before the pin table.
			m_information_text.Text = Properties.Resources.DriveDTypeConnector + ":\n\n";
			// All three supported types share one 15-pin layout. Only the signal names on pins 1
			// to 4 differ (A/B, F/D or F/R), and pins 7 to 12 are left blank.
			switch (m_encoder_type)
			{
				case EncoderType.Ab:
					m_information_text.Text += Properties.Resources.DTypePins + "\n";
					m_information_text.Text += Properties.Resources.Underline + "\n";
					// Each line is a right-aligned pin number and a signal name. The escaped "\\"
					// shows as a single backslash, so pin 2 reads "A\", the complement of pin 1's
					// A.
					m_information_text.Text += "  1:      A   \n";
					m_information_text.Text += "  2:      A\\ \n";
					m_information_text.Text += "  3:      B   \n";
					m_information_text.Text += "  4:      B\\ \n";
					m_information_text.Text += "  5:      Z   \n";
					m_information_text.Text += "  6:      Z\\ \n";
					m_information_text.Text += "  7:          \n";
					m_information_text.Text += "  8:          \n";
					m_information_text.Text += "  9:          \n";
					m_information_text.Text += " 10:          \n";
					m_information_text.Text += " 11:          \n";
					m_information_text.Text += " 12:          \n";
					m_information_text.Text += " 13:     +V   \n";
					m_information_text.Text += " 14:     0V   \n";
					m_information_text.Text += " 15:     th   \n";
					break;

				case EncoderType.Fd:
					m_information_text.Text += Properties.Resources.DTypePins + "\n";
					m_information_text.Text += Properties.Resources.Underline + "\n";
					m_information_text.Text += "  1:      F   \n";
					m_information_text.Text += "  2:      F\\ \n";
					m_information_text.Text += "  3:      D   \n";
					m_information_text.Text += "  4:      D\\ \n";
					m_information_text.Text += "  5:      Z   \n";
					m_information_text.Text += "  6:      Z\\ \n";
					m_information_text.Text += "  7:          \n";
					m_information_text.Text += "  8:          \n";
					m_information_text.Text += "  9:          \n";
					m_information_text.Text += " 10:          \n";
					m_information_text.Text += " 11:          \n";
					m_information_text.Text += " 12:          \n";
					m_information_text.Text += " 13:     +V   \n";
					m_information_text.Text += " 14:     0V   \n";
					m_information_text.Text += " 15:     th   \n";
					break;

				case EncoderType.Fr:
					m_information_text.Text += Properties.Resources.DTypePins + "\n";
					m_information_text.Text += Properties.Resources.Underline + "\n";
					m_information_text.Text += "  1:      F   \n";
					m_information_text.Text += "  2:      F\\ \n";
					m_information_text.Text += "  3:      R   \n";
					m_information_text.Text += "  4:      R\\ \n";
					m_information_text.Text += "  5:      Z   \n";
					m_information_text.Text += "  6:      Z\\ \n";
					m_information_text.Text += "  7:          \n";
					m_information_text.Text += "  8:          \n";
					m_information_text.Text += "  9:          \n";
					m_information_text.Text += " 10:          \n";
					m_information_text.Text += " 11:          \n";
					m_information_text.Text += " 12:          \n";
					m_information_text.Text += " 13:     +V   \n";
					m_information_text.Text += " 14:     0V   \n";
					m_information_text.Text += " 15:     th   \n";
					break;

				default:
					// Replaces the whole text, heading included, with a single message made of
					// three parts: the DriveEncoderType resource, the enum name, and the
					// NotSupported resource.
					m_information_text.Text = Properties.Resources.DriveEncoderType + m_encoder_type.ToString() + Properties.Resources.NotSupported;
					break;
			}
		}

		/// <summary>
		/// Encoder plus reference
		/// </summary>
		/// <param name="option_no">Option number</param>
		private void EncoderPlusReference(int option_no)
		{
			// option_no is inserted as a plain number between two resource strings; for example, 2
			// gives SMEncoderPlus + "2" + PL1Connector, followed by ":" and a blank line.
			m_information_text.Text = Properties.Resources.SMEncoderPlus + option_no.ToString() + Properties.Resources.PL1Connector + ":\n\n";
			switch (m_encoder_type)
			{
				// This connector has 8 terminals. Terminals 1 to 6 carry the three signal pairs,
				// terminal 7 is 0V, and terminal 8 shows the NotConnectedInternally text.
				case EncoderType.Ab:
					m_information_text.Text += Properties.Resources.PL1Terminals + "\n";
					m_information_text.Text += Properties.Resources.Underline + "\n";
					m_information_text.Text += "  1:     A   \n";
					m_information_text.Text += "  2:     A\\ \n";
					m_information_text.Text += "  3:     B   \n";
					m_information_text.Text += "  4:     B\\ \n";
					m_information_text.Text += "  5:     Z   \n";
					m_information_text.Text += "  6:     Z\\ \n";
					m_information_text.Text += "  7:     0V  \n";
					m_information_text.Text += "  8:     " + Properties.Resources.NotConnectedInternally + "\n";
					break;

				case EncoderType.Fd:
					m_information_text.Text += Properties.Resources.PL1Terminals + "\n";
					m_information_text.Text += Properties.Resources.Underline + "\n";
					m_information_text.Text += "  1:     F   \n";
					m_information_text.Text += "  2:     F\\ \n";
					m_information_text.Text += "  3:     D   \n";
					m_information_text.Text += "  4:     D\\ \n";
					m_information_text.Text += "  5:     Z   \n";
					m_information_text.Text += "  6:     Z\\ \n";
					m_information_text.Text += "  7:     0V  \n";
					m_information_text.Text += "  8:     " + Properties.Resources.NotConnectedInternally + "\n";
					break;

				case EncoderType.Fr:
					m_information_text.Text += Properties.Resources.PL1Terminals + "\n";
					m_information_text.Text += Properties.Resources.Underline + "\n";
					m_information_text.Text += "  1:     F   \n";
					m_information_text.Text += "  2:     F\\ \n";
					m_information_text.Text += "  3:     R   \n";
					m_information_text.Text += "  4:     R\\ \n";
					m_information_text.Text += "  5:     Z   \n";
					m_information_text.Text += "  6:     Z\\ \n";
					m_information_text.Text += "  7:     0V  \n";
					m_information_text.Text += "  8:     " + Properties.Resources.NotConnectedInternally + "\n";
					break;

				default:
					// As in the drive case, the heading is overwritten, and the message carries
					// the option number but not the connector name.
					m_information_text.Text = Properties.Resources.SMEncoderPlus + option_no.ToString() + Properties.Resources.EncoderType + m_encoder_type.ToString() + Properties.Resources.NotSupported;
					break;
			}
		}

		/// <summary>
		/// Universal encoder plus reference
		/// </summary>
		/// <param name="option_no">Option number</param>
		private void UniversalEncoderPlusReference(int option_no)
		{
			// This layout produces two tables in one text. A 9-terminal PL1 table comes first,
			// then a blank line, then a 15-pin SK2 table laid out like the drive connector.
			m_information_text.Text = Properties.Resources.SMUniversalEncoderPlus + option_no.ToString() + Properties.Resources.PL1SK2Connector + ":\n\n";
			switch (m_encoder_type)
			{
				// On PL1 the two signal pairs sit on terminals 3 to 6 with 0V on terminals 2 and
				// 7, and there is no Z pair. Z and Z\ appear only on SK2 pins 5 and 6.
				case EncoderType.Ab:
					m_information_text.Text += Properties.Resources.PL1Terminals + "\n";
					m_information_text.Text += Properties.Resources.Underline + "\n";
					m_information_text.Text += "  1:         \n";
					m_information_text.Text += "  2:     0V  \n";
					m_information_text.Text += "  3:     A   \n";
					m_information_text.Text += "  4:     A\\ \n";
					m_information_text.Text += "  5:     B   \n";
					m_information_text.Text += "  6:     B\\ \n";
					m_information_text.Text += "  7:     0V  \n";
					m_information_text.Text += "  8:         \n";
					m_information_text.Text += "  9:         \n";
					m_information_text.Text += "\n";
					m_information_text.Text += Properties.Resources.SK2Pins + "\n";
					m_information_text.Text += Properties.Resources.Underline + "\n";
					m_information_text.Text += "  1:     A   \n";
					m_information_text.Text += "  2:     A\\ \n";
					m_information_text.Text += "  3:     B   \n";
					m_information_text.Text += "  4:     B\\ \n";
					m_information_text.Text += "  5:     Z   \n";
					m_information_text.Text += "  6:     Z\\ \n";
					m_information_text.Text += "  7:         \n";
					m_information_text.Text += "  8:         \n";
					m_information_text.Text += "  9:         \n";
					m_information_text.Text += " 10:         \n";
					m_information_text.Text += " 11:         \n";
					m_information_text.Text += " 12:         \n";
					m_information_text.Text += " 13:     +V  \n";
					m_information_text.Text += " 14:     0V  \n";
					m_information_text.Text += " 15:     th  \n";
					break;

				case EncoderType.Fd:
					m_information_text.Text += Properties.Resources.PL1Terminals + "\n";
					m_information_text.Text += Properties.Resources.Underline + "\n";
					m_information_text.Text += "  1:         \n";
					m_information_text.Text += "  2:     0V  \n";
					m_information_text.Text += "  3:     F   \n";
					m_information_text.Text += "  4:     F\\ \n";
					m_information_text.Text += "  5:     D   \n";
					m_information_text.Text += "  6:     D\\ \n";
					m_information_text.Text += "  7:     0V  \n";
					m_information_text.Text += "  8:         \n";
					m_information_text.Text += "  9:         \n";
					m_information_text.Text += "\n";
					m_information_text.Text += Properties.Resources.SK2Pins + "\n";
					m_information_text.Text += Properties.Resources.Underline + "\n";
					m_information_text.Text += "  1:     F   \n";
					m_information_text.Text += "  2:     F\\ \n";
					m_information_text.Text += "  3:     D   \n";
					m_information_text.Text += "  4:     D\\ \n";
					m_information_text.Text += "  5:     Z   \n";
					m_information_text.Text += "  6:     Z\\ \n";
					m_information_text.Text += "  7:         \n";
					m_information_text.Text += "  8:         \n";
					m_information_text.Text += "  9:         \n";
					m_information_text.Text += " 10:         \n";
					m_information_text.Text += " 11:         \n";
					m_information_text.Text += " 12:         \n";
					m_information_text.Text += " 13:     +V  \n";
					m_information_text.Text += " 14:     0V  \n";
					m_information_text.Text += " 15:     th  \n";
					break;

				case EncoderType.Fr:
					m_information_text.Text += Properties.Resources.PL1Terminals + "\n";
					m_information_text.Text += Properties.Resources.Underline + "\n";
					m_information_text.Text += "  1:         \n";
					m_information_text.Text += "  2:     0V  \n";
					m_information_text.Text += "  3:     F   \n";
					m_information_text.Text += "  4:     F\\ \n";
					m_information_text.Text += "  5:     R   \n";
					m_information_text.Text += "  6:     R\\ \n";
					m_information_text.Text += "  7:     0V  \n";
					m_information_text.Text += "  8:         \n";
					m_information_text.Text += "  9:         \n";
					m_information_text.Text += "\n";
					m_information_text.Text += Properties.Resources.SK2Pins + "\n";
					m_information_text.Text += Properties.Resources.Underline + "\n";
					m_information_text.Text += "  1:     F   \n";
					m_information_text.Text += "  2:     F\\ \n";
					m_information_text.Text += "  3:     R   \n";
					m_information_text.Text += "  4:     R\\ \n";
					m_information_text.Text += "  5:     Z   \n";
					m_information_text.Text += "  6:     Z\\ \n";
					m_information_text.Text += "  7:         \n";
					m_information_text.Text += "  8:         \n";
					m_information_text.Text += "  9:         \n";
					m_information_text.Text += " 10:         \n";
					m_information_text.Text += " 11:         \n";
					m_information_text.Text += " 12:         \n";
					m_information_text.Text += " 13:     +V  \n";
					m_information_text.Text += " 14:     0V  \n";
					m_information_text.Text += " 15:     th  \n";
					break;

				default:
					// Same shape as the encoder-plus default: the whole text becomes one message,
					// built from the option number and the enum name of the type.
					m_information_text.Text = Properties.Resources.SMUniversalEncoderPlus + option_no.ToString() + Properties.Resources.EncoderType + m_encoder_type.ToString() + Properties.Resources.NotSupported;
					break;
			}
		}

		/// <summary>
		/// create information text
		/// </summary>
		private void InformationText()
		{
			// show error text unless the reference is recognised
			m_information_text.Text = Properties.Resources.Error;

			// The Error text set just above is kept only when the reference matches none of these
			// cases, such as none; every helper called here begins with a plain assignment
			// that replaces it.
			switch (m_encoder_reference)
			{
				// Only the drive connector case takes no option number. The option1 and option2
				// cases pass 1 or 2, which appears in the heading text.
				case EncoderReference.drive_encoder:
					DriveReference();
					break;

				case EncoderReference.option1_encoder_plus:
					EncoderPlusReference(1);
					break;

				case EncoderReference.option2_encoder_plus:
					EncoderPlusReference(2);
					break;

				case EncoderReference.option1_universal_encoder_plus:
					UniversalEncoderPlusReference(1);
					break;

				case EncoderReference.option2_universal_encoder_plus:
					UniversalEncoderPlusReference(2);
					break;
			}
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Encoder reference
		/// </summary>
		public EncoderReference EncoderReference
		{
			// Write-only. The text is rebuilt right away, so setting the reference and then the
			// type rebuilds it twice. Either order ends with text that matches both current
			// fields, and the last write to each field wins.
			set
			{
				m_encoder_reference = value;
				InformationText();
			}
		}

		/// <summary>
		/// Encoder type
		/// </summary>
		public EncoderType EncoderType
		{
			set
			{
				// Changing only the type keeps the current reference, so the same connector
				// heading is rebuilt with the new signal names, or with the not-supported message.
				m_encoder_type = value;
				InformationText();
			}
		}

		/// <summary>
		/// Title text
		/// </summary>
		public string TitleText
		{
			// The title setters touch only the title box and never rebuild the information text.
			set { m_title_text.Text = value; }
		}

		/// <summary>
		/// Title foreground colour
		/// </summary>
		public System.Drawing.Color TitleForeColour
		{
			set { m_title_text.ForeColor = value; }
		}

		/// <summary>
		/// Title background colour
		/// </summary>
		public System.Drawing.Color TitleBackColour
		{
			set { m_title_text.BackColor = value; }
		}

		/// <summary>
		/// Are settings valid
		/// </summary>
		public bool ValidateSettings
		{
			// For example, option1_encoder_plus with Fd gives true, none with Ab gives false, and
			// drive_encoder with any type other than the three gives false, matching the
			// NotSupported message DriveReference shows.
			get
			{
				// The three accepted types are the same three that each helper renders. Any other
				// type, or a none reference, makes the settings invalid.
				if (m_encoder_reference == EncoderReference.none ||
				    !(m_encoder_type == EncoderType.Ab ||
				      m_encoder_type == EncoderType.Fd ||
				      m_encoder_type == EncoderType.Fr))
				{
					return false;
				}

				return true;
			}

		}

		#endregion
	}
}
