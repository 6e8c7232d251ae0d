//---------------------------------------------------------------------------

using System;
using System.Windows.Forms;

using System.Collections.Generic;

using CTSoftInterop;
using CTSoftQuickSetup;

using System.ComponentModel;

using System.Drawing;

namespace References
{
	/// <summary>
    /// Summary note for control.cs.
    /// </summary>
    public class ReferenceControl : UserControl, CTSoftQuickSetup.IQSPage, ICTSoftTool, IQSEvents, IQSNavigationEvents
    {
        /// <summary>
        /// Tool form host, set through ICTSoftTool.ToolForm. When it is non-null the wizard counts
        /// as standalone: CanChangePage then locks the first page against Back and the end page
        /// against Next, and the OK button becomes the way to commit.
        /// </summary>
        IToolForm m_tool_form;
        /// <summary>
        /// Quick setup host, set through IQSPage.QSManager. It stays null when the control is
        /// hosted only by a tool form, so every use below checks it first. ToolShown also uses the
        /// null case to mark the end page as standalone.
        /// </summary>
        IQSManager m_quick_setup_manager;

		/// <summary>
		/// InitializeComponent never assigns this container, so it stays null here and Dispose
		/// skips it.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// One-based index of the sub-page on show within the current mode's sequence. Page 1 is
        /// always the mode page. The last page is the end page: 6 for analogue velocity and 5 for
        /// the other modes. The CanChangePage*, *Next and *Back switches all branch on this value.
        /// </summary>
        int m_active_page;
        /// <summary>
        /// Last validity reported for the page on show. It is normally written through
        /// ActivePageValid so the buttons refresh. ShowSubPage clears it directly so no refresh
        /// runs halfway through a page swap.
        /// </summary>
        bool m_active_page_valid;
        /// <summary>
        /// False until ToolShown finds the drive's indexer disabled or absent. While false, Next
        /// does nothing, the tool form's Next button stays off, the quick setup Back/Next states
        /// are left alone and Skip is hidden.
        /// </summary>
        bool m_enable;
        /// <summary>
        /// Stored only for IQSPage.PageNumber; nothing in this class reads it for its own logic.
        /// </summary>
        int m_page_number;
        /// <summary>
        /// Drive and application handed in by ICTSoftTool.Initialise. Every parameter Read and
        /// Write goes through the drive; the application reference is only stored.
        /// </summary>
        ICTSoftDrive m_drive;
        ICTSoftApplication m_app;

        /// <summary>
        /// Wizard pages, all built once in CreatePages and each given this control. Data lives in
        /// these pages: the public properties below read and write them directly, and the Change*
        /// methods copy values from a source page into the pages that depend on it.
        /// </summary>
        AnalogueTorqueRelationship m_analogue_torque_relationship_page;
        AnalogueVelocityRelationship m_analogue_velocity_relationship_page;
        AnalogueInputSummary m_analogue_input_summary_page;
        AnalogueInputRange m_analogue_input_range_page;
        PresetVelocity m_preset_velocity_page;
        DigitalInputSummary m_digital_input_summary_page;
        PulseFollowerSummary m_pulse_follower_summary_page;
        PulseFollowerSynchronisation m_pulse_follower_synchronisation_page;
        ReferenceInput m_reference_input_page;
        ReferenceMode m_reference_mode_page;
        VelocityRange m_velocity_range_page;
        ReferenceEnd m_reference_end;

        /// <summary>
        /// True only while CreatePages runs. It makes the ActivePageValid setter a no-op, so the
        /// start-up Change* calls neither store a validity nor touch the navigation buttons before
        /// the hosts are attached.
        /// </summary>
        bool m_guard_active_page;

        /// <summary>
        /// Armed by the *Next helpers when the user steps from the last input page onto the end
        /// page. Finalise writes to the drive only while this is true and clears it afterwards.
        /// Back, Skip and Jump disarm it as well, so leaving the end page any way but commit
        /// cancels the pending write.
        /// </summary>
        bool m_valid_to_commit;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the managed branch disposes the container; the base call runs for both managed
            // and finaliser disposal.
            if( disposing )
            {
                if(components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReferenceControl));
            this.SuspendLayout();
            // 
            // ReferenceControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ReferenceControl";
            this.ResumeLayout(false);
        }
		#endregion

        /// <summary>
        /// Only the designer layout runs here. The pages are built later by ICTSoftTool.Initialise,
        /// so any page-backed property or navigation call before that would reach null page fields.
        /// </summary>
        public ReferenceControl()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Subtitle text exposed through ICTSoftTool.Subtitle. It is also passed as the subtitle of
        /// the single entry in IQSPage.SubPageList.
        /// </summary>
        private string m_Subtitle = "";

        /// <summary>
        /// Create all the pages. The structure of these pages depends on the mode.
        /// </summary>
        private void CreatePages()
        {
            // Raised first so that the Change* calls below cannot alter m_active_page_valid or
            // refresh buttons while the pages still hold their defaults.
            m_guard_active_page = true;

            // Every dependent page must exist before the Change* calls below, because each of
            // those calls reaches into two to four pages at once and asserts they are non-null.
            m_analogue_input_range_page = new AnalogueInputRange(this);
            m_velocity_range_page       = new VelocityRange(this);
            m_analogue_velocity_relationship_page = new AnalogueVelocityRelationship(this);
            m_analogue_input_summary_page = new AnalogueInputSummary(this);
            m_analogue_torque_relationship_page = new AnalogueTorqueRelationship(this);
            m_preset_velocity_page = new PresetVelocity(this);
            m_digital_input_summary_page = new DigitalInputSummary(this);
            m_pulse_follower_synchronisation_page = new PulseFollowerSynchronisation(this);
            m_reference_input_page = new ReferenceInput(this);
            m_pulse_follower_summary_page = new PulseFollowerSummary(this);
            m_reference_end = new ReferenceEnd(this);

            // The mode page is the only page placed in Controls at start, which matches
            // m_active_page = 1. ChangeMode below reads ReferenceMode from this page, so it has to
            // exist first.
            m_reference_mode_page = new ReferenceMode(this);
            Controls.Add(m_reference_mode_page);
            m_active_page = 1;

            // Each Change* call copies the source pages' defaults into their dependents. For
            // example, ChangeInputRange pushes the range page's InputRange into both relationship
            // pages and the summary page. The calls that only revalidate (overshoot, ratios,
            // torque ranges) are skipped because they copy nothing.
            ChangeMode();
            ChangeInputType();
            ChangeInputRange();
            ChangeMinimumVelocity();
            ChangeMaximumVelocity();
            ChangeBipolar();
            ChangeNoOfPresetVelocities();
            ChangeReferenceInput();

            // From here on every ActivePageValid assignment stores the value and refreshes the
            // navigation buttons.
            m_guard_active_page = false;
        }

        /// <summary>
        /// Titles and colours the five analogue velocity pages, P1 to P5, black on yellow. The mode
        /// page gets only the colours; its title text is left as it is. Pages that belong to other
        /// modes keep whatever titles they had.
        /// </summary>
        private void ChangeModeToAnalogueVelocity()
        {



            m_reference_mode_page.TitleForeColour = System.Drawing.Color.Black;
            m_reference_mode_page.TitleBackColour = System.Drawing.Color.Yellow;

            m_analogue_input_range_page.TitleText = Properties.Resources.AnalogueInputP1;
            m_analogue_input_range_page.TitleForeColour = System.Drawing.Color.Black;
            m_analogue_input_range_page.TitleBackColour = System.Drawing.Color.Yellow;

            m_velocity_range_page.TitleText = Properties.Resources.VelocityRangeP2;
            m_velocity_range_page.TitleForeColour = System.Drawing.Color.Black;
            m_velocity_range_page.TitleBackColour = System.Drawing.Color.Yellow;

            m_analogue_velocity_relationship_page.TitleText = Properties.Resources.AnalogueVelecityP3;
            m_analogue_velocity_relationship_page.TitleForeColour = System.Drawing.Color.Black;
            m_analogue_velocity_relationship_page.TitleBackColour = System.Drawing.Color.Yellow;

            m_analogue_input_summary_page.TitleText = Properties.Resources.AnalogueConnecionsP4;
            m_analogue_input_summary_page.TitleForeColour = System.Drawing.Color.Black;
            m_analogue_input_summary_page.TitleBackColour = System.Drawing.Color.Yellow;

            m_reference_end.TitleText = Properties.Resources.EndP5;
            m_reference_end.TitleForeColour = System.Drawing.Color.Black;
            m_reference_end.TitleBackColour = System.Drawing.Color.Yellow;
        }

        /// <summary>
        /// Preset velocity uses four numbered pages, black on light blue. The velocity range page's
        /// title changes from P2 in analogue velocity mode to P1 here, because it comes first in
        /// this sequence.
        /// </summary>
        private void ChangeModeToPresetVelocity()
        {


            m_reference_mode_page.TitleForeColour = System.Drawing.Color.Black;
            m_reference_mode_page.TitleBackColour = System.Drawing.Color.LightBlue;

            m_velocity_range_page.TitleText = Properties.Resources.VelocityRangeP1;
            m_velocity_range_page.TitleForeColour = System.Drawing.Color.Black;
            m_velocity_range_page.TitleBackColour = System.Drawing.Color.LightBlue;

            m_preset_velocity_page.TitleText = Properties.Resources.VelocityPresetsP2;
            m_preset_velocity_page.TitleForeColour = System.Drawing.Color.Black;
            m_preset_velocity_page.TitleBackColour = System.Drawing.Color.LightBlue;

            m_digital_input_summary_page.TitleText = Properties.Resources.DigitalConnectionsP3;
            m_digital_input_summary_page.TitleForeColour = System.Drawing.Color.Black;
            m_digital_input_summary_page.TitleBackColour = System.Drawing.Color.LightBlue;

            m_reference_end.TitleText = Properties.Resources.EndP4;
            m_reference_end.TitleForeColour = System.Drawing.Color.Black;
            m_reference_end.TitleBackColour = System.Drawing.Color.LightBlue;
        }

        /// <summary>
        /// Torque mode reuses the analogue input range and summary pages with white on green. The
        /// summary's title resource differs from the analogue velocity one because it is P3 here
        /// rather than P4.
        /// </summary>
        private void ChangeModeToTorque()
        {

            m_reference_mode_page.TitleForeColour = System.Drawing.Color.White;
            m_reference_mode_page.TitleBackColour = System.Drawing.Color.Green;

            m_analogue_input_range_page.TitleText = Properties.Resources.AnalogueInputP1;
            m_analogue_input_range_page.TitleForeColour = System.Drawing.Color.White;
            m_analogue_input_range_page.TitleBackColour = System.Drawing.Color.Green;

            m_analogue_torque_relationship_page.TitleText = Properties.Resources.AnalogueTorqueP2;
            m_analogue_torque_relationship_page.TitleForeColour = System.Drawing.Color.White;
            m_analogue_torque_relationship_page.TitleBackColour = System.Drawing.Color.Green;

            m_analogue_input_summary_page.TitleText = Properties.Resources.AnalogueConnectionsP3;
            m_analogue_input_summary_page.TitleForeColour = System.Drawing.Color.White;
            m_analogue_input_summary_page.TitleBackColour = System.Drawing.Color.Green;


            m_reference_end.TitleText = Properties.Resources.EndP4;
            m_reference_end.TitleForeColour = System.Drawing.Color.White;
            m_reference_end.TitleBackColour = System.Drawing.Color.Green;
        }

        /// <summary>
        /// Pulse follower mode shows the reference input, synchronisation and encoder summary
        /// pages, white on blue, then the shared end page as P4.
        /// </summary>
        private void ChangeModeToPulseFollower()
        {


            m_reference_mode_page.TitleForeColour = System.Drawing.Color.White;
            m_reference_mode_page.TitleBackColour = System.Drawing.Color.Blue;

            m_reference_input_page.TitleText = Properties.Resources.ReferenceInputsP1;
            m_reference_input_page.TitleForeColour = System.Drawing.Color.White;
            m_reference_input_page.TitleBackColour = System.Drawing.Color.Blue;

            m_pulse_follower_synchronisation_page.TitleText = Properties.Resources.PulseFollowerP2;
            m_pulse_follower_synchronisation_page.TitleForeColour = System.Drawing.Color.White;
            m_pulse_follower_synchronisation_page.TitleBackColour = System.Drawing.Color.Blue;

            m_pulse_follower_summary_page.TitleText = Properties.Resources.EncoderConnectionsP3;
            m_pulse_follower_summary_page.TitleForeColour = System.Drawing.Color.White;
            m_pulse_follower_summary_page.TitleBackColour = System.Drawing.Color.Blue;

            m_reference_end.TitleText = Properties.Resources.EndP4;
            m_reference_end.TitleForeColour = System.Drawing.Color.White;
            m_reference_end.TitleBackColour = System.Drawing.Color.Blue;

        }
            
        public void ChangeMode()
        {
            // Each mode has its own page sequence, so any page number from the old mode is
            // meaningless in the new one. The wizard is therefore reset to the mode page and the
            // quick setup host is told of the new sub-page.
            m_active_page = 1;
            if (QS_Manager != null)
            {
                QS_Manager.SubPage = m_active_page;
            }

            // The getter asserts the mode page validates. A mode that matches none of the four
            // branches below leaves all titles and colours unchanged.
            Mode mode = ReferenceMode;

            if(mode == Mode.AnalogueVelocity)
            {

                ChangeModeToAnalogueVelocity();
            }
            else if (mode == Mode.PresetVelocity)
            {
                ChangeModeToPresetVelocity();
                
            }
            else if (mode == Mode.Torque)
            {
                ChangeModeToTorque();
            }
            else if (mode == Mode.PulseFollower)
            {

                ChangeModeToPulseFollower();
            }
        }

        public void ChangeInputType()
        {
            // Trace.Assert checks that CreatePages has built the pages. Input type lives on the
            // analogue input range page, so validity is taken from that page.
            System.Diagnostics.Trace.Assert(m_analogue_input_range_page != null, "bad analogue input page");
            System.Diagnostics.Trace.Assert(m_velocity_range_page != null, "bad velocity range page");
            System.Diagnostics.Trace.Assert(m_analogue_velocity_relationship_page != null, "bad analogue-velocity relationship page");
            System.Diagnostics.Trace.Assert(m_analogue_input_summary_page != null, "bad analogue-input summary page");
            

            // Because this assigns through ActivePageValid, the navigation buttons refresh at once
            // unless CreatePages is still running.
            ActivePageValid = m_analogue_input_range_page.ValidateSettings;

            m_analogue_input_summary_page.InputType = m_analogue_input_range_page.InputType;
        }

        public void ChangeInputRange()
        {
            System.Diagnostics.Trace.Assert(m_analogue_input_range_page != null, "bad analogue input page");
            System.Diagnostics.Trace.Assert(m_analogue_velocity_relationship_page != null, "bad analogue-velocity relationship page");
            System.Diagnostics.Trace.Assert(m_analogue_torque_relationship_page != null, "bad analogue-torque relationship page");
            System.Diagnostics.Trace.Assert(m_analogue_input_summary_page != null, "bad analogue-velocity summary page");

            // The range is copied to both relationship pages whatever the current mode. Switching
            // between analogue velocity and torque later therefore finds them already matching the
            // range page.
            ActivePageValid = m_analogue_input_range_page.ValidateSettings;

            m_analogue_velocity_relationship_page.InputRange = m_analogue_input_range_page.InputRange;
            m_analogue_torque_relationship_page.InputRange = m_analogue_input_range_page.InputRange;
            m_analogue_input_summary_page.InputRange = m_analogue_input_range_page.InputRange;
        }

        public void ChangeMinimumVelocity()
        {
            System.Diagnostics.Trace.Assert(m_velocity_range_page != null, "bad velocity range page");
            System.Diagnostics.Trace.Assert(m_analogue_velocity_relationship_page != null, "bad analogue-velocity relationship page");
            System.Diagnostics.Trace.Assert(m_preset_velocity_page != null, "bad preset velocity page");

            ActivePageValid = m_velocity_range_page.ValidateSettings;

            // The new minimum goes both to the relationship page's limit and to its range start.
            // So editing the velocity range resets the analogue range to span the whole velocity
            // range; the maximum handler does the same for the upper end.
            m_analogue_velocity_relationship_page.MinimumVelocity = m_velocity_range_page.MinimumVelocity;
            m_analogue_velocity_relationship_page.MinRangeVelocity = m_velocity_range_page.MinimumVelocity;
            m_preset_velocity_page.MinimumVelocity = m_velocity_range_page.MinimumVelocity;
        }

        public void ChangeMaximumVelocity()
        {
            System.Diagnostics.Trace.Assert(m_velocity_range_page != null, "bad velocity range page");
            System.Diagnostics.Trace.Assert(m_analogue_velocity_relationship_page != null, "bad analogue-velocity relationship page");
            System.Diagnostics.Trace.Assert(m_preset_velocity_page != null, "bad preset velocity page");

            ActivePageValid = m_velocity_range_page.ValidateSettings;

            m_analogue_velocity_relationship_page.MaximumVelocity = m_velocity_range_page.MaximumVelocity;
            m_analogue_velocity_relationship_page.MaxRangeVelocity = m_velocity_range_page.MaximumVelocity;
            m_preset_velocity_page.MaximumVelocity = m_velocity_range_page.MaximumVelocity;
        }

        /// <summary>
        /// Overshoot is not copied anywhere. The finalisers read it straight from the velocity
        /// range page through VelocityOvershoot, so only revalidation is needed here.
        /// </summary>
        public void ChangeVelocityOvershoot()
        {
            System.Diagnostics.Trace.Assert(m_velocity_range_page != null, "bad velocity range page");

            ActivePageValid = m_velocity_range_page.ValidateSettings;
        }

        /// <summary>
        /// The bipolar flag is copied only to the velocity relationship page. The preset page
        /// receives just the minimum and maximum.
        /// </summary>
        public void ChangeBipolar()
        {
            System.Diagnostics.Trace.Assert(m_velocity_range_page != null, "bad velocity range page");
            System.Diagnostics.Trace.Assert(m_analogue_velocity_relationship_page != null, "bad analogue-velocity relationship page");

            ActivePageValid = m_velocity_range_page.ValidateSettings;

            m_analogue_velocity_relationship_page.Bipolar = m_velocity_range_page.Bipolar;
        }

        /// <summary>
        /// These handlers only revalidate their own page, because the range values they guard are
        /// read straight from that page at finalise time.
        /// </summary>
        public void ChangeMinRangeVelocity()
        {
            System.Diagnostics.Trace.Assert(m_analogue_velocity_relationship_page != null, "bad analogue-velocity relationship page");

            ActivePageValid = m_analogue_velocity_relationship_page.ValidateSettings;
        }

        public void ChangeMaxRangeVelocity()
        {
            System.Diagnostics.Trace.Assert(m_analogue_velocity_relationship_page != null, "bad analogue-velocity relationship page");

            ActivePageValid = m_analogue_velocity_relationship_page.ValidateSettings;
        }

        /// <summary>
        /// The digital input summary gets the preset count so it can match the number of selector
        /// inputs that FinalisePresetVelocity routes.
        /// </summary>
        public void ChangeNoOfPresetVelocities()
        {
            System.Diagnostics.Trace.Assert(m_preset_velocity_page != null, "bad preset velocity page");
            System.Diagnostics.Trace.Assert(m_digital_input_summary_page != null, "bad digital input summary page");

            ActivePageValid = m_preset_velocity_page.ValidateSettings;

            m_digital_input_summary_page.NoOfPresetVelocities = m_preset_velocity_page.NoOfPresetVelocities;
        }

        public void ChangePresetVelocities()
        {
            System.Diagnostics.Trace.Assert(m_preset_velocity_page != null, "bad preset velocity page");

            ActivePageValid = m_preset_velocity_page.ValidateSettings;
        }

        public void ChangeMinRangeTorque()
        {
            System.Diagnostics.Trace.Assert(m_analogue_torque_relationship_page != null, "bad analogue torque relationship page");

            ActivePageValid = m_analogue_torque_relationship_page.ValidateSettings;
        }

        public void ChangeMaxRangeTorque()
        {
            System.Diagnostics.Trace.Assert(m_analogue_torque_relationship_page != null, "bad analogue torque relationship page");

            ActivePageValid = m_analogue_torque_relationship_page.ValidateSettings;
        }

        /// <summary>
        /// The encoder reference and its type are copied as a pair, so the pulse follower summary
        /// always describes the entry currently picked on the reference input page.
        /// </summary>
        public void ChangeReferenceInput()
        {
            System.Diagnostics.Trace.Assert(m_reference_input_page != null, "bad reference input page");
            System.Diagnostics.Trace.Assert(m_pulse_follower_summary_page != null, "bad pulse follower summary page");

            ActivePageValid = m_reference_input_page.ValidateSettings;

            m_pulse_follower_summary_page.EncoderReference = m_reference_input_page.EncoderReference;
            m_pulse_follower_summary_page.EncoderType = m_reference_input_page.EncoderType;
        }

        /// <summary>
        /// Ratio, position control and direction settings are read from the synchronisation page at
        /// finalise time, so each of these handlers only revalidates that page.
        /// </summary>
        public void ChangeRatioNumerator()
        {
            System.Diagnostics.Trace.Assert(m_pulse_follower_synchronisation_page != null, "bad pulse follower sync page");

            ActivePageValid = m_pulse_follower_synchronisation_page.ValidateSettings;
        }

        public void ChangeRatioDenominator()
        {
            System.Diagnostics.Trace.Assert(m_pulse_follower_synchronisation_page != null, "bad pulse follower sync page");

            ActivePageValid = m_pulse_follower_synchronisation_page.ValidateSettings;
        }

        public void ChangePositionControl()
        {
            System.Diagnostics.Trace.Assert(m_pulse_follower_synchronisation_page != null, "bad pulse follower sync page");

            ActivePageValid = m_pulse_follower_synchronisation_page.ValidateSettings;
        }

        public void ChangeDirectionPolarity()
        {
            System.Diagnostics.Trace.Assert(m_pulse_follower_synchronisation_page != null, "bad pulse follower sync page");

            ActivePageValid = m_pulse_follower_synchronisation_page.ValidateSettings;
        }

        #region Private Properties


        private IToolForm TFManager
        {
            get { return m_tool_form; }
        }

        private IQSManager QS_Manager
        {
            get { return m_quick_setup_manager; }
        }

        private ICTSoftDrive Drive
        {
            get { return m_drive; }
        }

        #endregion

        #region Parameter Access

        /// <summary>
        /// Any non-zero value reads as true, so 1.0 and -1.0 both give true and only exactly 0.0
        /// gives false.
        /// </summary>
        private void Read(int menu_no, int param_no, ref bool value)
        {
            double dvalue = 0.0;
            Read(0, menu_no, param_no, ref dvalue);
            value = dvalue == 0.0 ? false : true;
        }

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer and sends halves to the even neighbour, so
        /// 2.5 reads as 2 and 3.5 as 4. A value beyond the int range throws OverflowException,
        /// which the caller sees as an ordinary exception.
        /// </summary>
        private void Read(int menu_no, int param_no, ref int value)
        {
            double dvalue = 0.0;
            Read(0, menu_no, param_no, ref dvalue);
            value = Convert.ToInt32(dvalue);
        }



        /// <summary>
        /// Option 0 is used for the drive's own parameters; InitialiseFeedbackDevices passes 1 or 2
        /// directly to the four-argument form for the option slots.
        /// </summary>
        private void Read(int menu_no, int param_no, ref double dvalue)
        {
            Read(0, menu_no, param_no, ref dvalue);
        }

        /// <summary>
        /// Builds a ParameterData for the slot, menu and parameter and asks the drive for it. The
        /// value is copied out before the result is checked, so the caller's variable changes even
        /// when a LocalException follows. The exception text carries the result code and the menu
        /// and parameter numbers.
        /// </summary>
        private void Read(int option, int menu_no, int param_no, ref double value)
        {
            ParameterData pd = new ParameterData(option, menu_no, param_no);
            try
            {
                ParamResult result = Drive.ReadParameter(ref pd);
                value = pd.Value;
                if(result != ParamResult.OK)
                {
                    throw new LocalException(Properties.Resources.CommsError + " (" + result.ToString() + "), " + Properties.Resources.ReadFailure + menu_no.ToString() + Properties.Resources.Param + param_no.ToString(), result, System.Diagnostics.EventLogEntryType.Error);
                }
            }
            catch (LocalException ex)
            {
                // A LocalException is rethrown unchanged so that the general catch below does not
                // wrap it a second time.
                throw ex;
            }
            catch (Exception e)
            {

                // Any other failure, including a null Drive, becomes a LocalException with the
                // original exception attached as its cause. Initialise, Finalise and ToolShown
                // show that message in a warning box.
                throw new LocalException(Properties.Resources.CommsError + ", " + Properties.Resources.ReadFailure + menu_no.ToString() + Properties.Resources.Param + param_no.ToString(), System.Diagnostics.EventLogEntryType.Error, e);
            }
        }

        private void Write(int menu_no, int param_no, bool value)
        {
            Write(0, menu_no, param_no, Convert.ToDouble(value));
        }

        private void Write(int menu_no, int param_no, int value)
        {
            Write(0, menu_no, param_no, Convert.ToDouble(value));
        }

        private void Write(int menu_no, int param_no, double value)
        {
            Write(0, menu_no, param_no, value);
        }

        /// <summary>
        /// The value is sent only once and never read back. A non-OK result raises a
        /// LocalException, which stops whatever finaliser sequence called it; earlier writes in
        /// that sequence stay on the drive.
        /// </summary>
        private void Write(int option, int menu_no, int param_no, double value)
        {
            ParameterData pd = new ParameterData(option, menu_no, param_no);
            try
            {
                pd.Value = value;
                ParamResult result = Drive.WriteParameter(ref pd);
                if (result != ParamResult.OK)
                {
                    throw new LocalException(Properties.Resources.CommsError + " (" + result.ToString() + "), " + Properties.Resources.WriteFailure + menu_no.ToString() + Properties.Resources.Param + param_no.ToString(), result, System.Diagnostics.EventLogEntryType.Error);
                }

            }
            catch (LocalException ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                throw new LocalException(Properties.Resources.CommsError + ", " + Properties.Resources.WriteFailure + menu_no.ToString() + Properties.Resources.Param + param_no.ToString(), System.Diagnostics.EventLogEntryType.Error, e);
            }
        }


        #endregion

        #region Page Validation Control

        /// <summary>
        /// The getter returns the last stored validity. The setter is ignored while CreatePages
        /// runs; otherwise it stores the value and refreshes both hosts' buttons.
        /// </summary>
        private bool ActivePageValid
        {
            get { return m_active_page_valid; }
            set { if (!m_guard_active_page) { m_active_page_valid = value; UpdateNavigationButtons(); } }
        }

        /// <summary>
        /// Both hosts are updated when present. The tool form's Next requires a valid page, a
        /// forward move that CanChangePage allows, and m_enable. In quick setup, Back and Next are
        /// touched only while enabled.
        /// </summary>
        private void UpdateNavigationButtons()
        {

            if (TFManager != null)
            {
                m_tool_form.BackEnabled = ((IQSPage)this).CanChangePage(true);
                m_tool_form.NextEnabled = ActivePageValid && ((IQSPage)this).CanChangePage(false) && m_enable;

            }

            if (QS_Manager != null)
            {
                if(m_enable)
                {
                    QS_Manager.BackEnabled = ((IQSPage)this).CanChangePage(true);
                    QS_Manager.NextEnabled = ActivePageValid && ((IQSPage)this).CanChangePage(false);
                }
                // This runs on every refresh, so it overrides the SkipVisible = true that
                // ShowSubPage sets just before; Skip therefore ends up visible exactly when
                // m_enable is true.
                QS_Manager.SkipVisible = m_enable;
            }

        }

        /// <summary>
        /// Reaching the end page (done) enables Done in quick setup and OK in the tool form; the
        /// skip argument is applied only to quick setup.
        /// </summary>
        private void UpdateDoneSkipButtons(bool done, bool skip)
        {
            if (QS_Manager != null)
            {
                QS_Manager.DoneEnabled = done;
                QS_Manager.SkipVisible = skip;
            }
            if (TFManager != null)
            {
                TFManager.OKEnabled = done;
            }
        }

        #endregion

        #region Initialise

        /// <summary>
        /// Builds the pulse follower reference list. It starts from the drive encoder (index 0) and
        /// the option slots whose module ID is 102 or 104, drops the device that 3.26 already
        /// selects, adds the rest with their encoder types, then pre-selects the one that 13.04
        /// names.
        /// </summary>
        private void InitialiseFeedbackDevices()
        {
            System.Diagnostics.Trace.Assert(Drive != null, "bad drive property");

            List<int> available_feedback_devices = new List<int>();
            // Index 0 is always added, so the list can be empty only when 3.26 removes it and
            // neither slot qualifies. In that case the single "none" entry is added instead.
            available_feedback_devices.Add(0);

            // add encoders if present in options 1 or 2
            if (Drive.GetOptionModuleID(1) == 102 || Drive.GetOptionModuleID(1) == 104)
            {
                available_feedback_devices.Add(1); // add encoder
            }
            if (Drive.GetOptionModuleID(2) == 102 || Drive.GetOptionModuleID(2) == 104)
            {
                available_feedback_devices.Add(2); // add encoder
            }

            // remove feedback device as many be muxed already with speed feedback
            int feedback_device_selection = 0;
            // Only a 3.26 value of 0, 1 or 2 removes an entry. For example, slot 1 with ID 104, an
            // empty slot 2 and 3.26 = 0 leave the list holding only index 1.
            Read(3, 26, ref feedback_device_selection); // feedback_device_selection

            if(feedback_device_selection >= 0 && feedback_device_selection <= 2)
            {
                available_feedback_devices.Remove(feedback_device_selection);
            }

            // The page is cleared first because Initialise runs on every ToolShown, and without
            // this the entries from an earlier showing would stay alongside the new ones.
            ClearReferenceInput();      // expects to be called, calling AddReferenceInput populate
            if (available_feedback_devices.Count > 0)
            {
                // add remaining drive encoders to list
                foreach (int i in available_feedback_devices)
                {

                    //
                    // Add assuming not used in a mux
                    //

                    if (i == 0)
                    {
                        int encoder_type = 0;
                        Read(3, 38, ref encoder_type); // drive encoder_type
                        // The drive encoder type is read with option 0 from 3.38 and cast straight
                        // from int to EncoderType.
                        AddReferenceInput(EncoderReference.drive_encoder, (EncoderType)encoder_type);

                    }
                    else
                        if (Drive.GetOptionModuleID(i) == 102)
                        {
                            if (i == 1)
                            {
                                double encoder_type = 0;
                                // Both module IDs read the encoder type from the same slot
                                // parameter: option 1 menu 15 for slot 1 and option 2 menu 16 for
                                // slot 2. The module ID only decides which EncoderReference entry
                                // is added.
                                Read(1, 15, 15, ref encoder_type); // EncoderType
                                AddReferenceInput(EncoderReference.option1_universal_encoder_plus, (EncoderType)Convert.ToInt32(encoder_type));
                            }
                            else
                                if (i == 2)
                                {
                                    double encoder_type = 0;
                                    Read(2, 16, 15, ref encoder_type); // encoder_type
                                    AddReferenceInput(EncoderReference.option2_universal_encoder_plus, (EncoderType)Convert.ToInt32(encoder_type));
                                }
                        }
                        else
                            if (Drive.GetOptionModuleID(i) == 104)
                            {
                                if (i == 1)
                                {
                                    double encoder_type = 0;
                                    Read(1, 15, 15, ref encoder_type); // EncoderType
                                    AddReferenceInput(EncoderReference.option1_encoder_plus, (EncoderType)Convert.ToInt32(encoder_type));
                                }
                                else
                                    if (i == 2)
                                    {
                                        double encoder_type = 0;
                                        Read(2, 16, 15, ref encoder_type); // encoder_type
                                        AddReferenceInput(EncoderReference.option2_encoder_plus, (EncoderType)Convert.ToInt32(encoder_type));
                                    }
                            }
                }

                //
                // Don't include devices in a mux
                //
                {
                    // 13.04 names the slot already feeding position. Values above 2 are treated as
                    // 0, which picks the drive encoder if it is still in the list. Negative values
                    // match no entry, so nothing is pre-selected.
                    int position_muxing = 0;
                    Read(13, 4, ref position_muxing); // position muxing
                    if (position_muxing > 2)
                    {
                        position_muxing = 0;                // reset it like it wasn't set.
                    }

                    // Walks the same candidates a second time and stops at the first one whose
                    // index equals the 13.04 value. Each index appears at most once, so at most
                    // one SetReferenceInput runs. If none matches, the page keeps whatever
                    // selection the Add calls left.
                    foreach (int i in available_feedback_devices)
                    {
                        if (i == 0)
                        {
                            // The encoder type is read again here rather than kept from the first
                            // loop, so each match costs one extra drive read.
                            int encoder_type = 0;
                            Read(3, 38, ref encoder_type); // drive encoder_type
                            if (position_muxing == 0)       // drive encoder is input 0
                            {
                                SetReferenceInput(EncoderReference.drive_encoder, (EncoderType)encoder_type);
                                break;
                            }
                        }
                        else
                            if (Drive.GetOptionModuleID(i) == 102)
                            {
                                if (i == 1)
                                {
                                    double encoder_type = 0;
                                    Read(1, 15, 15, ref encoder_type); // EncoderType
                                    if (position_muxing == 1)
                                    {
                                        SetReferenceInput(EncoderReference.option1_universal_encoder_plus, (EncoderType)Convert.ToInt32(encoder_type));
                                        break;
                                    }
                                }
                                else
                                    if (i == 2)
                                    {
                                        double encoder_type = 0;
                                        Read(2, 16, 15, ref encoder_type); // encoder_type
                                        if (position_muxing == 2)
                                        {
                                            SetReferenceInput(EncoderReference.option2_universal_encoder_plus, (EncoderType)Convert.ToInt32(encoder_type));
                                            break;
                                        }
                                    }
                            }
                            else
                                if (Drive.GetOptionModuleID(i) == 104)
                                {
                                    if (i == 1)
                                    {
                                        double encoder_type = 0;
                                        Read(1, 15, 15, ref encoder_type); // EncoderType
                                        if (position_muxing == 1)
                                        {
                                            SetReferenceInput(EncoderReference.option1_encoder_plus, (EncoderType)Convert.ToInt32(encoder_type));
                                            break;
                                        }
                                    }
                                    else
                                        if (i == 2)
                                        {
                                            double encoder_type = 0;
                                            Read(2, 16, 15, ref encoder_type); // encoder_type
                                            if (position_muxing == 2)
                                            {
                                                SetReferenceInput(EncoderReference.option2_encoder_plus, (EncoderType)Convert.ToInt32(encoder_type));
                                                break;
                                            }
                                        }
                                }
                    }
                }
            }
            else
            {
                AddReferenceInput(EncoderReference.none, EncoderType.Ab); // add no encoder with dummy EncoderType
            }
        }

        /// <summary>
        /// Loads the pulse follower settings: the ratio from 13.07 over 13.08, and the direction
        /// from 13.06, where any non-zero value means inverted.
        /// </summary>
        private void InitialisePulseFollower()
        {

            double pulse_numerator = 0;
            Read(13, 7, ref pulse_numerator);
            RatioNumerator = pulse_numerator;

            double pulse_denominator = 0;
            Read(13, 8, ref pulse_denominator);
            RatioDenominator = pulse_denominator;

            bool direction_polarity = false;
            Read(13,6,ref direction_polarity);

            DirectionPolarity = direction_polarity ? DirectionPolarity.inverted : DirectionPolarity.non_inverted;

            int postion_control = 0;
            Read(13,10,ref postion_control);
            // 13.10 values of 1 or 2 read as rigid, and 0, 3 or anything else as non-rigid.
            // FinalisePulseFollower writes 1 for rigid and 3 for non-rigid, so its own settings
            // load back unchanged.
            PositionControl = (postion_control >= 1.0 && postion_control <= 2.0) ? PositionControl.rigid : PositionControl.non_rigid;

        }

        /// <summary>
        /// Loads the velocity limits from the drive. The maximum comes from 5.08. The minimum is
        /// derived from 1.10: -maximum when bipolar, otherwise 0. The overshoot is then rebuilt
        /// from the multiplier and direction parameters that FinaliseAnalogueVelocity wrote.
        /// </summary>
        private void InitialiseVelocity()
        {
            double maximum_velocity = 0;
            Read(5, 8, ref maximum_velocity); // speed limit
            MaximumVelocity = maximum_velocity;

            bool bipolar = false;
            Read(1, 10, ref bipolar);
            Bipolar = bipolar;                                          // bipolar

            MinimumVelocity = bipolar ? -MaximumVelocity : 0.0;         // minimum velocity

            double analogue_speed_ref_min = 0;
            Read(1, 6, ref analogue_speed_ref_min);             // calculate all velocities before initialising velocity_overshoot

            double velocity_overshoot = 0;
            bool speed_rju2_format = true;
            Read(1, 41, ref speed_rju2_format);
            double is_4_20mA_signed = 0;
            double order_3011 = 1;
            double temp_velocity_overshoot = 1;
            // 1.41 chooses the parameter pair, matching the finaliser: 7.30 and 7.08 for voltage
            // inputs, 7.31 and 7.12 for current inputs. A zero direction value gives factor 1.0. A
            // non-zero one gives 2.0 when bipolar and 0.5 when unipolar, mirroring the factor the
            // finaliser folded into the multiplier.
            if (speed_rju2_format == false)                               // voltage
            {
                Read(7, 30, ref is_4_20mA_signed);
                Read(7, 8, ref order_3011);
                if (bipolar)
                {
                    if (is_4_20mA_signed == 0.0)
                    {
                        temp_velocity_overshoot = 1.0;
                    }
                    else
                    {
                        temp_velocity_overshoot = 2.0;
                    }
                }
                else
                {
                    if (is_4_20mA_signed == 0.0)
                    {
                        temp_velocity_overshoot = 1.0;
                    }
                    else
                    {
                        temp_velocity_overshoot = 0.5;
                    }
                }
            }
            else                                               // current
            {
                Read(7, 31, ref is_4_20mA_signed);
                Read(7, 12, ref order_3011);
                if (bipolar)
                {
                    if (is_4_20mA_signed == 0.0)
                    {
                        temp_velocity_overshoot = 1.0;
                    }
                    else
                    {
                        temp_velocity_overshoot = 2.0;
                    }
                }
                else
                {
                    if (is_4_20mA_signed == 0.0)
                    {
                        temp_velocity_overshoot = 1.0;
                    }
                    else
                    {
                        temp_velocity_overshoot = 0.5;
                    }
                }
            }
            // Worked example: bipolar, direction -50 so the factor is 2.0, and multiplier 1.818.
            // That gives 200 / 1.818 = 110, so the overshoot is 10. A result below 100 leaves the
            // overshoot at 0.
            double adjusted_speed_ref_percentage = (temp_velocity_overshoot * 100.0) / order_3011;
            if (adjusted_speed_ref_percentage >= 100.0)
            {
                velocity_overshoot = adjusted_speed_ref_percentage - 100.0;
            }

            // Adding 0.5 before the int cast rounds a non-negative overshoot to the nearest whole
            // percent, so 9.6 becomes 10 and 9.4 becomes 9.
            VelocityOvershoot = (int)(velocity_overshoot + 0.5);        // velocity_overshoot

            // The property setters write only to the velocity range page and do not go through
            // ChangeMinimumVelocity or ChangeMaximumVelocity. The relationship page's range is
            // therefore set here explicitly, to the full span.
            MinRangeVelocity = MinimumVelocity;

            MaxRangeVelocity = MaximumVelocity;

            // Presets 0 to 7 come from parameters 1.21 to 1.28 in order; FinalisePresetVelocity
            // writes them back to the same parameters.
            for (int i = 0; i < 8; i++)
            {
                double velocity = 0;
                Read(1, 21 + i, ref velocity);
                VelocityPreset(i, velocity);
            }

            int no_of_preset_velocities = 1;
            
            // Infers how many presets are in use from which slots are non-zero. Any non-zero value
            // in 4 to 7 gives 8. Otherwise a non-zero value in 2 or 3 gives 4. Otherwise 2 if
            // presets 0 and 1 differ, and 1 if they are equal. For example, {100, 100, 0, …} gives
            // 1 and {0, 0, 50, 0, …} gives 4.
            if (VelocityPreset(4) == 0.0 && VelocityPreset(5) == 0.0 && VelocityPreset(6) == 0.0 && VelocityPreset(7) == 0.0)
            {
                if (VelocityPreset(2) == 0.0 && VelocityPreset(3) == 0.0)
                {
                    if (VelocityPreset(0) == VelocityPreset(1))
                    {
                        no_of_preset_velocities = 1;
                    }
                    else
                    {
                        no_of_preset_velocities = 2;
                    }
                }
                else
                {
                    no_of_preset_velocities = 4;
                }
            }
            else
            {
                no_of_preset_velocities = 8;
            }

            NoOfPresetVelocities = no_of_preset_velocities;
        }

        /// <summary>
        /// Takes the smaller of 4.05 and 4.07 as the torque limit and applies it symmetrically. For
        /// example, 150 and 120 give a maximum of 120, a minimum of -120 and a range maximum of
        /// 120; on a tie torque2 is used. The range minimum comes from 4.09 only when 4.10 is set,
        /// otherwise it is 0.
        /// </summary>
        private void InitialiseTorque()
        {
            double torque1 = 0.0;
            double torque2 = 0.0;

            Read(4, 5, ref torque1);
            Read(4, 7, ref torque2);

            if(torque2 <= torque1)
            {
                MaximumTorque = torque2;
                MinimumTorque = -torque2;
                MaxRangeTorque = torque2;
            }
            else
            {
                MaximumTorque = torque1;
                MinimumTorque = -torque1;
                MaxRangeTorque = torque1;
            }

            bool enable = false;
            Read(4, 10, ref enable);
            if(enable)
            {
                double min = 0.0;
                Read(4, 9, ref min);
                MinRangeTorque = min;
            }
            else
            {
                MinRangeTorque = 0.0;
            }
        }

        /// <summary>
        /// With 1.41 set, the input is a current loop whose range comes from 7.11. 0 gives 0-20 mA
        /// and 1 gives 20-0 mA; 2 or 4 give 4-20 mA, and 3 or 5 give 20-4 mA. Any other value falls
        /// back to single-ended 0-10 V. Both velocity and torque codes for 4-20 mA therefore load
        /// back as the same range.
        /// </summary>
        private void InitialiseAnalogueInputs()
        {
            bool speed_rju2_format = true;
            Read(1, 41, ref speed_rju2_format);

            if(speed_rju2_format)
            {
                int analogue_ref_offset_sel = 0;
                Read(7, 11, ref analogue_ref_offset_sel);
                int tmp = analogue_ref_offset_sel;
                switch(tmp)
                {
                    default:
                        InputType = InputType.type_voltage_single_ended;
                        InputRange = References.InputRange.range_0_10V;
                        break;
                    case 0:
                        InputType = References.InputType.type_current_loop;
                        InputRange = References.InputRange.range_0_20mA;
                        break;
                    case 1:
                        InputType = References.InputType.type_current_loop;
                        InputRange = References.InputRange.range_20_0mA;
                        break;
                    case 2:
                    case 4:
                        InputType = References.InputType.type_current_loop;
                        InputRange = References.InputRange.range_4_20mA;
                        break;
                    case 3:
                    case 5:
                        InputType = References.InputType.type_current_loop;
                        InputRange = References.InputRange.range_20_4mA;
                        break;
                }
            }
            else // ju2 format
            {
                // With 1.41 clear, type and range are forced to differential and ±10 V only when
                // the page currently holds something other than the enum's default value; a page
                // still at the default is left untouched.
                if (this.InputType != References.InputType.type_voltage_differential && this.InputType != default(References.InputType))
                {
                    InputType = InputType.type_voltage_differential;
                }

                if (this.InputRange != default(References.InputRange) && this.InputRange != References.InputRange.range_10_10V)
                {
                    InputRange = References.InputRange.range_10_10V;
                }
            }
        }

        private void InitialiseMode()
        {
            // The mode is not changed through ChangeMode here. It is written straight to the mode
            // page, which ReferenceMode then reports.
            Mode mode = Mode.AnalogueVelocity;      // the default

            // 13.10 is checked first, then 4.11, then 1.14. A non-zero 13.10 selects PulseFollower
            // whatever the other two hold. The velocity finalisers write 13.10 = 0 and 4.11 = 0,
            // FinaliseTorque 13.10 = 0 and 4.11 = 1, and FinalisePulseFollower writes 1 or 3.
            int unidirectional_unipolar = 0;
            Read(13, 10, ref unidirectional_unipolar);
            if(unidirectional_unipolar == 0)
            {
                int torque = 0;
                Read(4, 11, ref torque);
                if(torque == 0)
                {
                    int speed_ref_selector = 0;
                    Read(1, 14, ref speed_ref_selector);
                    if (speed_ref_selector == 0)
                    {
                        mode = Mode.AnalogueVelocity;
                    }
                    else
                    {
                        mode = Mode.PresetVelocity;
                    }
                }
                else
                {
                    mode = Mode.Torque;
                }
            }
            else
            {
                mode = Mode.PulseFollower; 
            }
            ReferenceMode = mode;
        }

        private void Initialise()
        {
            System.Diagnostics.Trace.Assert(Drive != null, "bad drive property");

            // Disarming commit first means that values just loaded from the drive are never
            // written back until the user walks to the end page again.
            m_valid_to_commit = false;
            if (Drive != null)
            {
                // The steps share one try block, so a failed read stops every later step; the
                // pages those steps would have filled keep their previous values. The error is
                // shown as a warning and is not rethrown.
                try
                {
                    InitialiseAnalogueInputs();
                    InitialiseVelocity();
                    InitialiseTorque();
                    InitialiseFeedbackDevices();
                    InitialisePulseFollower();
                    InitialiseMode();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, References.Properties.Resources.References, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        #endregion
       
        #region Finalise

        /// <summary>
        /// All four analogue velocity pages must validate, otherwise nothing at all is written.
        /// Bipolar is derived from whether the analogue range straddles zero, not from the Bipolar
        /// property. For example, -500 to 500 is bipolar, while 0 to 500 and 100 to 500 are not.
        /// </summary>
        private void FinaliseAnalogueVelocity()
        {
            bool validate =     m_velocity_range_page.ValidateSettings &&
                                m_analogue_velocity_relationship_page.ValidateSettings &&
                                m_analogue_input_summary_page.ValidateSettings &&
                                m_analogue_input_range_page.ValidateSettings;


            if (validate)
            {
                bool bipolar = MaxRangeVelocity > 0.0 && MinRangeVelocity < 0.0 ? true : false;
                // The ±10 V range spans twice the unipolar span, so it gets factor 200; every
                // other range uses 100. This factor only selects the base multiplier and direction
                // values below.
                double permille_factor = InputRange == References.InputRange.range_10_10V ? 200.0 : 100.0;

                double order_3011 = 0.0;
                double speed_ref_percent = 0.0;

                // Base multiplier and direction pairs: bipolar on a 0-10 V style input gets 2.0
                // and -50 to fold the input around its midpoint. Bipolar on ±10 V gets 1.0 and 0.
                // Unipolar on 0-10 V gets 1.0 and 0, and unipolar on ±10 V gets 0.5 and 100.
                // InitialiseVelocity reverses exactly these factors.
                if (bipolar == true)
                {
                    if (permille_factor == 100) // range 0 V to 10 V, differential or single ended
                    {
                        order_3011 = 2.0;
                        speed_ref_percent = -50.0;
                    }
                    else
                    {
                        order_3011 = 1.0;
                        speed_ref_percent = 0.0;
                    }
                }
                else
                {
                    if (permille_factor == 100) // range 0 V to 10 V, differential or single ended
                    {
                        order_3011 = 1.0;
                        speed_ref_percent = 0.0;
                    }
                    else
                    {
                        order_3011 = 0.5;
                        speed_ref_percent = 100.0;
                    }
                }

                // Overshoot is a percentage of MaximumVelocity, not of the range maximum. For
                // example, a maximum of 1500 with 10 % overshoot gives 150.
                double overshoot_value = MaximumVelocity * ((double)VelocityOvershoot / 100.0);

                System.Diagnostics.Trace.Assert(MaxRangeVelocity > MinRangeVelocity, "current implementation requires that max range velocity is greater than min range velocity");
                bool speed_inversion = false;
				double analogue_speed_ref_min = MinRangeVelocity;
				double analogue_speed_ref_max = MaxRangeVelocity;
				double slope_speed_ref_max = analogue_speed_ref_max + overshoot_value;
				// Only a bipolar slope is stretched below its minimum; a unipolar slope keeps the
				// range minimum, so overshoot is added only at the top.
				double slope_speed_ref_min = bipolar ? analogue_speed_ref_min - overshoot_value : analogue_speed_ref_min;
                // Need to use double values for all calculations, working in percentages (ie input differential is -10V to 10V as -100% to 100%)

				if (bipolar == true)
				{
				    double inputRangeMultiplierPercent = 0.0; 
				    // Worked example: range -1000 to 1000 with overshoot 100. The ratio is 2000 /
				    // 200 = 10 and the multiplier term is 1100 / 10 = 110. The differential is 100
				    // / 110 = 0.909, so with base 2.0 the multiplier becomes 1.818.
				    double inputRangeScaleRatio = (analogue_speed_ref_max - analogue_speed_ref_min)/200.0; //Initial calculation to determine the reference voltage scale making the input range (-10V-10V)Convert to Percentage
				    double scaleRatioToMultipier = (slope_speed_ref_max - inputRangeMultiplierPercent) / inputRangeScaleRatio; //Note: Multiplier represents maximum possible difference in the input ranges by choosing it.
				    double inputRangeDifferential = 100.0 / scaleRatioToMultipier; //Convert Back
				    order_3011 = inputRangeDifferential * order_3011;
				}
				else
				{
				    // The unipolar slope is measured from the range minimum. Worked example: range
				    // 200 to 1000 with overshoot 150 gives (1150 - 200) / 8 = 118.75, then 100 /
				    // 118.75 = 0.842, times base 1.0.
				    double inputRangeMultiplierPercent = analogue_speed_ref_min;
				    double scaleRatioToMultipier = (slope_speed_ref_max - inputRangeMultiplierPercent) / ((analogue_speed_ref_max - analogue_speed_ref_min) / 100.0);
				    double inputRangeDifferential = 100.0 / scaleRatioToMultipier;
				    order_3011 = inputRangeDifferential * order_3011;
				}
				
                // Only the magnitude is kept; speed_inversion stays false here, so no polarity
                // flip is written for this mode.
                order_3011 = order_3011 < 0.0 ? - order_3011 : order_3011;


                System.Diagnostics.Trace.Assert(slope_speed_ref_max >= slope_speed_ref_min, "velocity inverted");
                System.Diagnostics.Trace.Assert(order_3011 >= 0.0 && order_3011 <= 2, "scale range error");

                // Only the branch for the chosen input type writes its analogue parameters; the
                // speed and mode parameters after the switch are written for every type.
                switch (InputType)
                {
                    case References.InputType.type_voltage_single_ended:
                    case References.InputType.type_voltage_differential:
                        Write(7, 26, 4);        // analogue ref interface mode selector - no deadband or clamp
                        Write(7, 25, false);    // analogue ref mode selector - 0 V to 10 V (u1,u2 only)
                        Write(7, 7, 0);         // analogue ref offset
                        Write(7, 30, speed_ref_percent);    // 4 - 20 mA direction
                        Write(7, 8, order_3011);            // speed ref multiplier 2 (0.0 - 2.0)
                        Write(7, 9, speed_inversion);       // speed ref polarity inversion
                        Write(7, 10, 1.36);     // differential voltage analogue ref
                        // The voltage branch writes 1.41 false and the current branch writes it
                        // true. InitialiseAnalogueInputs and InitialiseVelocity read this flag on
                        // the next load to choose which parameter set to decode.
                        Write(1, 41, false);    // speed_rju2_format (Speed Control, 2001, false = Speed Ref, true = Speed Ref Enhanced)
                        break;
                    case References.InputType.type_current_loop:
                        switch (InputRange)
                        {
                            case References.InputRange.range_0_20mA:
                                // These 7.11 codes (0, 1, 4, 5) differ from the torque finaliser's
                                // 2 and 3 for the 4-20 mA ranges; InitialiseAnalogueInputs accepts
                                // both pairs.
                                Write(7, 11, 0);    // Supply on - 4 - 20mA = 0
                                break;
                            case References.InputRange.range_20_0mA:
                                Write(7, 11, 1);    // Supply off - 4 - 20mA = 1
                                break;
                            case References.InputRange.range_4_20mA:
                                Write(7, 11, 4);    // Supply on - 4 - 20mA
                                break;
                            case References.InputRange.range_20_4mA:
                                Write(7, 11, 5);    // Supply off - 4 - 20mA
                                break;
                        }
                        // 7.31 and 7.12 are the pair that InitialiseVelocity reads back on its
                        // current-loop branch to rebuild the overshoot.
                        Write(7, 31, speed_ref_percent);    // 4 - 20 mA direction
                        Write(7, 12, order_3011);           // speed ref multiplier 1 (0.0 - 2.0)
                        Write(7, 13, speed_inversion);      // speed ref 1 (current mode)   polarity inversion
                        Write(7, 14, 1.37);     // differential voltage 4-20mA current ref
                        Write(1, 41, true);    // speed_rju2_format (Speed Control, 2001, false = Speed Ref, true = Speed Ref Enhanced)
                        break;
                }
                Write(1, 15, 0);    // EncoderType - Universal encoder plus option
                Write(1, 42, false);// manual set to max, no override_feedback_speed_gain
                Write(1, 43, false);// override_autotune_speed_gain - на 5202
                Write(1, 44, false);// override_autotune_speed_gain - на 4100
                
                // 1.14 = 0 is what distinguishes analogue velocity from preset velocity (which
                // writes 3) when InitialiseMode reloads the mode.
                Write(1, 14, 0);    // speed ref
                Write(1, 38, 0.0);    // drive preset velocities mode
                Write(1, 9, false);                     // nominal maximum velocity
                Write(1, 10, bipolar);                  // bipolar
                // The max and min speeds written here include the overshoot, so the drive's slope
                // ends beyond the user's analogue range by the overshoot amount.
                Write(1, 8, bipolar);                   // negative minimum speed, from Bipolar
                Write(1, 6, slope_speed_ref_max);     // max speed
                Write(1, 7, slope_speed_ref_min);     // min speed
                Write(1, 29, 0);    // speed preset 0
                Write(1, 31, 0);    // speed preset 1
                Write(1, 33, 0);    // speed preset 2
                Write(2, 2, false); // wind up stop enable on retentive request
                Write(3, 23, false); // wind up motor overload on retentive request
                Write(4, 11, 0);     // torque ref selector - NOT USED
                Write(13, 10, 0);    // unidirectional unipolar
                Write(10, 38, 100);  // LCD speed 4 automatic (value 100 )
            }
        }

        /// <summary>
        /// Needs the velocity range, preset and digital summary pages to validate. Bipolar and the
        /// overshoot-stretched slope are computed exactly as in the analogue velocity finaliser.
        /// </summary>
        private void FinalisePresetVelocity()
        {
            bool validate =     m_velocity_range_page.ValidateSettings &&
                                m_preset_velocity_page.ValidateSettings &&
                                m_digital_input_summary_page.ValidateSettings;

            if (validate)
            {
                bool bipolar = MaxRangeVelocity > 0.0 && MinRangeVelocity < 0.0 ? true : false;
                double overshoot_value = MaximumVelocity * ((double)VelocityOvershoot / 100.0);

                System.Diagnostics.Trace.Assert(MaxRangeVelocity > MinRangeVelocity, "current implementation requires that max range velocity is greater than min range velocity");
                double analogue_speed_ref_min = MinRangeVelocity;
				double analogue_speed_ref_max = MaxRangeVelocity;
				double slope_speed_ref_max = analogue_speed_ref_max + overshoot_value;
				double slope_speed_ref_min = bipolar ? analogue_speed_ref_min - overshoot_value : analogue_speed_ref_min;

                Write(8, 29, true);     // drive parameters active (function block: keypad)
                Write(8, 39, true);     // speed ref selector field
                
                // Every preset count above zero routes selector bit 0 and writes preset 0. With a
                // count of 1, preset 0 is also copied into 1.22, so both selector states give the
                // same speed and InitialiseVelocity later counts the two equal presets as 1.
                if(NoOfPresetVelocities > 0)
                {
                    Write(8, 14, false);    // velocity preset sel bit 0
                    Write(6, 4, 4);         // digital _i 1 out manager
                    Write(8, 24, 1.45);     // terminal connection
                    Write(1, 21, VelocityPreset(0));    // analogue velocity preset 0
                }

                if (NoOfPresetVelocities > 1)
                {
                    Write(1, 22, VelocityPreset(1));    // analogue velocity preset 1
                }
                else
                {
                    Write(1, 22, VelocityPreset(0));    // analogue velocity preset 1
                }


                // A count above 2 adds selector bit 1 and presets 2 and 3; a count above 4 adds
                // bit 2 and presets 4 to 7. Unused slots are zeroed, which is what lets
                // InitialiseVelocity infer the count back. For example, a count of 4 leaves slots
                // 4 to 7 at 0.
                if (NoOfPresetVelocities > 2)
                {
                    Write(8, 15, false);    // velocity preset sel bit 1
                    Write(8, 25, 1.46);     // terminal connection
                    Write(1, 23, VelocityPreset(2));    // analogue velocity preset 2
                    Write(1, 24, VelocityPreset(3));    // analogue velocity preset 3
                }
                else
                {
                    Write(1, 23, 0);    // analogue velocity preset 2
                    Write(1, 24, 0);    // analogue velocity preset 3
                }

                if (NoOfPresetVelocities > 4)
                {
                    Write(8, 16, false);    // velocity preset sel bit 2
                    Write(8, 26, 1.47);     // terminal connection
                    Write(1, 25, VelocityPreset(4));    // analogue velocity preset 4
                    Write(1, 26, VelocityPreset(5));    // analogue velocity preset 5
                    Write(1, 27, VelocityPreset(6));    // analogue velocity preset 6
                    Write(1, 28, VelocityPreset(7));    // analogue velocity preset 7
                }
                else
                {
                    Write(1, 25, 0);    // analogue velocity preset 4
                    Write(1, 26, 0);    // analogue velocity preset 5
                    Write(1, 27, 0);    // analogue velocity preset 6
                    Write(1, 28, 0);    // analogue velocity preset 7
                }

                Write(1, 15, 0);    // EncoderType - Universal encoder plus option

                // Speed reference selector 3 marks preset mode. InitialiseMode treats any non-zero
                // 1.14 (with 13.10 and 4.11 zero) as PresetVelocity.
                Write(1, 14, 3);    // speed ref
                Write(1, 38, 0.0);      // drive preset velocities mode
                Write(1, 9, false);                     // nominal maximum velocity
                Write(1, 10, bipolar);                  // bipolar
                Write(1, 8, bipolar);                   // negative minimum speed, from Bipolar
                Write(1, 6, slope_speed_ref_max);     // max speed
                Write(1, 7, slope_speed_ref_min);     // min speed
                Write(1, 29, 0);    // speed preset 0
                Write(1, 31, 0);    // speed preset 1
                Write(1, 33, 0);    // speed preset 2
                Write(2, 2, false); // wind up stop enable on retentive request
                Write(3, 23, false); // wind up motor overload on retentive request
                Write(4, 11, 0);     // torque ref selector - NOT USED
                Write(13, 10, 0);    // unidirectional unipolar
                Write(10, 38, 100);  // LCD speed 4 automatic (value 100 )

            }
        }

        /// <summary>
        /// Needs the input range, torque relationship and summary pages to validate. The input
        /// floor is 0 for the unipolar voltage and current ranges and -100 for ±10 V.
        /// RangeCalcHelper turns the range torques and that floor into a scale and an offset.
        /// </summary>
        private void FinaliseTorque()
        {
            bool validate =     m_analogue_input_range_page.ValidateSettings &&
                                m_analogue_torque_relationship_page.ValidateSettings &&
                                m_analogue_input_summary_page.ValidateSettings;

            if (validate)
            {
                double min = 0;
                double permille_factor = 100;



                InputRange inputRange = InputRange;
                switch(inputRange)
                {
                    case References.InputRange.range_0_10V:
                    case References.InputRange.range_0_20mA:
                    case References.InputRange.range_20_0mA:
                    case References.InputRange.range_4_20mA:
                    case References.InputRange.range_20_4mA:
                        min = 0.0;
                        break;
                    case References.InputRange.range_10_10V:
                        min = -permille_factor;
                        break;
                }
                
                int invert = 0;
                double scale = RangeCalcHelper.calcScale(RangeCalcHelper.calcOrange(MaxRangeTorque, MinRangeTorque, min), permille_factor);
                double offset = RangeCalcHelper.calcOffset(MinRangeTorque, RangeCalcHelper.calcOrange(MaxRangeTorque, MinRangeTorque, min), min, permille_factor);
                // A negative scale is written as its magnitude with the invert flag set to 1, so
                // the multiplier parameters only ever receive non-negative values.
                if (scale < 0)
                {
                    scale = -scale;
                    invert = 1;
                }

                double readInput = 0.0;

                switch (InputType)
                {
                    case References.InputType.type_voltage_single_ended:
                    case References.InputType.type_voltage_differential:
                        Write(7, 7, 0);         // analogue ref offset
                        Write(7, 30, offset);    // 4 - 20 mA direction
                        Write(7, 8, scale);      // speed ref multiplier 2 (0.0 - 2.0)
                        Write(7, 9, invert);         // speed ref polarity inversion
                        Write(7, 10, 4.08);        // differential voltage analogue ref

                        // After routing the voltage input to 4.08, the code checks the current
                        // input (7.14) and the other input (7.18). Either one still pointing at
                        // 4.08 is reset to 0 together with its direction, gain and invert, so only
                        // the chosen input stays routed there.
                        Read(7, 14, ref readInput);
                        if(readInput == 4.08)
                        {
                            Write(7, 14, 0);        // 4-20mA input to mux set to identity in Drive
                            Write(7, 31, 0);        // 4-20mA direction to mux set to identity in Drive
                            Write(7, 12, 0);        // 4-20mA gain to mux set to identity in Drive
                            Write(7, 13, 0);        // 4-20mA invert to mux set to identity in Drive
                        }
                        Read(7, 18, ref readInput);
                        if (readInput == 4.08)
                        {
                            Write(7, 18, 0);        // 4-20mA input to mux set to identity in Drive
                            Write(7, 32, 0);        // 4-20mA direction to mux set to identity in Drive
                            Write(7, 16, 0);        // 4-20mA gain to mux set to identity in Drive
                            Write(7, 17, 0);        // 4-20mA invert to mux set to identity in Drive
                        }
                        break;
                    case References.InputType.type_current_loop:
                        switch (InputRange)
                        {
                            case References.InputRange.range_0_20mA:
                                Write(7, 11, 0);    // Supply on - 4 - 20mA = 0
                                break;
                            case References.InputRange.range_20_0mA:
                                Write(7, 11, 1);    // Supply off - 4 - 20mA = 1
                                break;
                            case References.InputRange.range_4_20mA:
                                // Torque uses 2 and 3 for the 4-20 mA ranges where the velocity
                                // finaliser uses 4 and 5; InitialiseAnalogueInputs maps both pairs
                                // to the same ranges.
                                Write(7, 11, 2);    // Supply on - 4 - 20mA
                                break;
                            case References.InputRange.range_20_4mA:
                                Write(7, 11, 3);    // Supply off - 4 - 20mA
                                break;
                        }
                        Write(7, 31, offset);    // 4 - 20 mA direction
                        Write(7, 12, scale);     // speed ref multiplier 1 (0.0 - 2.0)
                        Write(7, 13, invert);        // speed ref 1 (current mode) - polarity inversion
                        Write(7, 14, 4.08);        // differential voltage 4-20mA current ref

                        // This is the mirror of the voltage branch: the voltage input (7.10) and
                        // the other input (7.18) are unrouted if they still target 4.08.
                        Read(7, 10, ref readInput);
                        if (readInput == 4.08)
                        {
                            Write(7, 10, 0);        // differential voltage 4-20mA input mux set to identity in Drive
                            Write(7, 30, 0);        // 4-20mA direction to mux set to identity in Drive
                            Write(7, 8, 0);        // 4-20mA gain to mux set to identity in Drive
                            Write(7, 9, 0);        // 4-20mA invert to mux set to identity in Drive
                        }

                        Read(7, 18, ref readInput);
                        if (readInput == 4.08)
                        {
                            Write(7, 18, 0);        // 4-20mA input to mux set to identity in Drive
                            Write(7, 32, 0);        // 4-20mA direction to mux set to identity in Drive
                            Write(7, 16, 0);        // 4-20mA gain to mux set to identity in Drive
                            Write(7, 17, 0);        // 4-20mA invert to mux set to identity in Drive
                        }
                        break;
                }

                // Writing 1 to 4.11 is what InitialiseMode later reads back as Torque mode, once
                // 13.10 is 0.
                Write(13, 10, 0);       // unidirectional unipolar
                Write(4, 11, 1);        // torque ref stator - analogue
                Write(10, 38, 100);     // LCD speed 4 automatic (value 100 )
            }
        }

        /// <summary>
        /// Needs the reference input, synchronisation and encoder summary pages to validate.
        /// Inverted direction writes 13.06 true. Rigid control writes 13.10 = 1 and non-rigid
        /// writes 3; InitialisePulseFollower reads 1 or 2 as rigid, and any non-zero 13.10 reloads
        /// as PulseFollower.
        /// </summary>
        private void FinalisePulseFollower()
        {
            bool validate = m_reference_input_page.ValidateSettings &&
                            m_pulse_follower_synchronisation_page.ValidateSettings &&
                            m_pulse_follower_summary_page.ValidateSettings;

            if (validate)
            {
                bool direction = (DirectionPolarity == References.DirectionPolarity.inverted) ? true : false;
                int position_control = (PositionControl == References.PositionControl.non_rigid) ? 3 : 1;
                double numerator = RatioNumerator;
                double denominator = RatioDenominator;

                System.Diagnostics.Trace.Assert(numerator >= 0.0 && numerator <= 4.0, "numerator out of range");
                System.Diagnostics.Trace.Assert(denominator >= 0.0 && denominator <= 1.0, "denominator out of range");
                System.Diagnostics.Trace.Assert(denominator > 0.001, "denominator too small");

                int feedback_device_selection = 0;      // used to ensure an encoder isn't selected as reference input that is currenlty used for speed feedback

                // 13.04 receives the reference's slot: 0 for the drive encoder, 1 or 2 for the
                // option slots, whichever module variant is there. 3.26 is read in every case. It
                // feeds both the assertion that the reference is not the speed feedback device and
                // the 13.05 write below.
                switch (ReferenceInput)
                {
                    case EncoderReference.drive_encoder:
                        Read(3, 26, ref feedback_device_selection); // feedback_device_selection
                        System.Diagnostics.Trace.Assert(feedback_device_selection != 0, "drive encoder used already for speed feedback");
                        Write(13, 4, 0);
                        break;
                    case EncoderReference.option1_encoder_plus:
                        Read(3, 26, ref feedback_device_selection); // feedback_device_selection
                        System.Diagnostics.Trace.Assert(feedback_device_selection != 1, "slot 1 encoder used already for speed feedback");
                        Write(13, 4, 1);
                        break;
                    case EncoderReference.option2_encoder_plus:
                        Read(3, 26, ref feedback_device_selection); // feedback_device_selection
                        System.Diagnostics.Trace.Assert(feedback_device_selection != 2, "slot 2 encoder used already for speed feedback");
                        Write(13, 4, 2);
                        break;
                    case EncoderReference.option1_universal_encoder_plus:
                        Read(3, 26, ref feedback_device_selection); // feedback_device_selection
                        System.Diagnostics.Trace.Assert(feedback_device_selection != 1, "slot 1 encoder used already for speed feedback");
                        Write(13, 4, 1);
                        break;
                    case EncoderReference.option2_universal_encoder_plus:
                        Read(3, 26, ref feedback_device_selection); // feedback_device_selection
                        System.Diagnostics.Trace.Assert(feedback_device_selection != 2, "slot 2 encoder used already for speed feedback");
                        Write(13, 4, 2);
                        break;
                    default:
                        System.Diagnostics.Trace.Assert(false, "bad reference input");
                        break;
                }

                // 13.05 takes the 3.26 value read above, or 0 when the reference matched no case.
                // For example, reference option1_encoder_plus with 3.26 = 0 writes 13.04 = 1 and
                // 13.05 = 0.
                Write(13, 5, feedback_device_selection);
                Write(13, 6, direction);      // direction
                Write(13, 7, numerator);      // pulse numerator
                Write(13, 8, denominator);    // pulse denominator
                Write(13, 18, false);            // pulse enable
                Write(13, 10, position_control); // unidirectional unipolar mode
                Write(2, 2, false); // wind up stop enable on retentive request
                Write(3, 23, false); // wind up motor overload on retentive request
                Write(4, 11, 0);     // torque ref selector - NOT USED
                Write(10, 38, 100);  // LCD speed 4 automatic (value 100 )
            }
        }

        /// <summary>
        /// Writes only when a drive is present and commit is armed. It dispatches on the current
        /// mode, and each finaliser silently writes nothing if its pages fail validation. The flag
        /// is cleared in every case, so a later OK or Next after one commit does not write a second
        /// time.
        /// </summary>
        private void Finalise()
        {
            System.Diagnostics.Trace.Assert(Drive != null, "bad drive property");

            if (Drive != null && m_valid_to_commit)
            {
                try
                {
                    switch (ReferenceMode)
                    {
                        case Mode.AnalogueVelocity:
                            FinaliseAnalogueVelocity();
                            break;
                        case Mode.PresetVelocity:
                            FinalisePresetVelocity();
                            break;
                        case Mode.Torque:
                            FinaliseTorque();
                            break;
                        case Mode.PulseFollower:
                            FinalisePulseFollower();
                            break;
                    }
                }
                catch (Exception e)
                {
                    // A failed read or write stops the finaliser partway; parameters already
                    // written stay on the drive, and the message is shown as a warning.
                    MessageBox.Show(e.Message, References.Properties.Resources.References, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            m_valid_to_commit = false;
        }

        #endregion

        #region public interface

        /// <summary>
        /// Getters in this region assert that the owning page validates, then return that page's
        /// value. Setters write straight to the page with no assertion and no Change* propagation,
        /// so callers that need the dependent pages updated must do it themselves, as
        /// InitialiseVelocity does for the range velocities.
        /// </summary>
        public Mode ReferenceMode
        {
            get { System.Diagnostics.Trace.Assert(m_reference_mode_page.ValidateSettings, "invalid page"); return m_reference_mode_page.Mode; }
            set { m_reference_mode_page.Mode = value; }
        }

        public References.InputType InputType
        {
            get { System.Diagnostics.Trace.Assert(m_analogue_input_range_page.ValidateSettings, "invalid page"); return m_analogue_input_range_page.InputType; }
            set { m_analogue_input_range_page.InputType = value; }
        }

        public References.InputRange InputRange
        {
            get { System.Diagnostics.Trace.Assert(m_analogue_input_range_page.ValidateSettings, "invalid page"); return m_analogue_input_range_page.InputRange; }
            set { m_analogue_input_range_page.InputRange = value; }
        }

        public double MinimumVelocity
        {
            // The pages hold velocities as decimal. Convert.ToDecimal throws OverflowException for
            // NaN, infinity or values beyond decimal's range, and that exception is caught by
            // Initialise's handler.
            get { System.Diagnostics.Trace.Assert(m_velocity_range_page.ValidateSettings, "invalid page"); return Convert.ToDouble(m_velocity_range_page.MinimumVelocity); }
            set { m_velocity_range_page.MinimumVelocity = Convert.ToDecimal(value); }
        }

        public double MaximumVelocity
        {
            get { System.Diagnostics.Trace.Assert(m_velocity_range_page.ValidateSettings, "invalid page"); return Convert.ToDouble(m_velocity_range_page.MaximumVelocity); }
            set { m_velocity_range_page.MaximumVelocity = Convert.ToDecimal(value); }
        }

        public int VelocityOvershoot
        {
            get { System.Diagnostics.Trace.Assert(m_velocity_range_page.ValidateSettings, "invalid page"); return m_velocity_range_page.VelocityOvershoot; }
            set { m_velocity_range_page.VelocityOvershoot = value; }
        }

        public bool Bipolar
        {
            get { System.Diagnostics.Trace.Assert(m_velocity_range_page.ValidateSettings, "invalid page"); return m_velocity_range_page.Bipolar; }
            set { m_velocity_range_page.Bipolar = value; }
        }

        public double MinRangeVelocity
        {
            get { System.Diagnostics.Trace.Assert(m_analogue_velocity_relationship_page.ValidateSettings, "invalid page"); return Convert.ToDouble(m_analogue_velocity_relationship_page.MinRangeVelocity); }
            set { m_analogue_velocity_relationship_page.MinRangeVelocity = Convert.ToDecimal(value); }
        }

        public double MaxRangeVelocity
        {
            get { System.Diagnostics.Trace.Assert(m_analogue_velocity_relationship_page.ValidateSettings, "invalid page"); return Convert.ToDouble(m_analogue_velocity_relationship_page.MaxRangeVelocity); }
            set { m_analogue_velocity_relationship_page.MaxRangeVelocity = Convert.ToDecimal(value); }
        }

        public int NoOfPresetVelocities
        {
            get { System.Diagnostics.Trace.Assert(m_preset_velocity_page.ValidateSettings, "invalid page"); return m_preset_velocity_page.NoOfPresetVelocities; }
            set { m_preset_velocity_page.NoOfPresetVelocities = value; }
        }

        /// <summary>
        /// Reads preset index 0 to 7 after asserting the preset page validates; InitialiseVelocity
        /// and FinalisePresetVelocity both index it that way.
        /// </summary>
        public double VelocityPreset(int index)
        {
            System.Diagnostics.Trace.Assert(m_preset_velocity_page.ValidateSettings, "invalid page");
            return Convert.ToDouble(m_preset_velocity_page.VelocityPreset(index));
        }

        /// <summary>
        /// The setter asserts after storing, so the check runs against the page holding the new
        /// preset.
        /// </summary>
        public void VelocityPreset(int index, double velocity)
        {
            m_preset_velocity_page.VelocityPreset(index, Convert.ToDecimal(velocity));
            System.Diagnostics.Trace.Assert(m_preset_velocity_page.ValidateSettings, "invalid page");
        }

        /// <summary>
        /// Torque limits are write-only here. InitialiseTorque sets them and the relationship page
        /// keeps them; finalising reads only the range torques.
        /// </summary>
        public double MinimumTorque
        {
            set { m_analogue_torque_relationship_page.MinimumTorque = Convert.ToDecimal(value); }
        }

        public double MaximumTorque
        {
            set { m_analogue_torque_relationship_page.MaximumTorque = Convert.ToDecimal(value); }
        }

        public double MinRangeTorque
        {
            get { System.Diagnostics.Trace.Assert(m_analogue_torque_relationship_page.ValidateSettings, "invalid page"); return Convert.ToDouble(m_analogue_torque_relationship_page.MinRangeTorque); }
            set { m_analogue_torque_relationship_page.MinRangeTorque = Convert.ToDecimal(value); }
        }

        public double MaxRangeTorque
        {
            get { System.Diagnostics.Trace.Assert(m_analogue_torque_relationship_page.ValidateSettings, "invalid page"); return Convert.ToDouble(m_analogue_torque_relationship_page.MaxRangeTorque); }
            set { m_analogue_torque_relationship_page.MaxRangeTorque = Convert.ToDecimal(value); }
        }

        /// <summary>
        /// Read-only view of the selected reference; the list behind it is managed through
        /// ClearReferenceInput, AddReferenceInput and SetReferenceInput.
        /// </summary>
        public EncoderReference ReferenceInput
        {
            get { System.Diagnostics.Trace.Assert(m_reference_input_page.ValidateSettings, "invalid page"); return m_reference_input_page.EncoderReference; }
        }

        public EncoderType ReferenceType
        {
            get { System.Diagnostics.Trace.Assert(m_reference_input_page.ValidateSettings, "invalid page"); return m_reference_input_page.EncoderType; }
        }

        /// <summary>
        /// Called by InitialiseFeedbackDevices before any AddReferenceInput, so the page lists only
        /// the devices found on the current load.
        /// </summary>
        public void ClearReferenceInput()
        {
            m_reference_input_page.ClearReferenceInput();
        }

        public void AddReferenceInput(EncoderReference item, EncoderType type)
        {
            m_reference_input_page.AddReferenceInput(item, type);
        }

        public void SetReferenceInput(EncoderReference item, EncoderType type)
        {
            m_reference_input_page.SetReferenceInput(item, type);
        }

        public double RatioNumerator
        {
            get { System.Diagnostics.Trace.Assert(m_pulse_follower_synchronisation_page.ValidateSettings, "invalid page"); return Convert.ToDouble(m_pulse_follower_synchronisation_page.RatioNumerator); }
            set { m_pulse_follower_synchronisation_page.RatioNumerator = Convert.ToDecimal(value); }
        }

        public double RatioDenominator
        {
            get { System.Diagnostics.Trace.Assert(m_pulse_follower_synchronisation_page.ValidateSettings, "invalid page"); return Convert.ToDouble(m_pulse_follower_synchronisation_page.RatioDenominator); }
            set { m_pulse_follower_synchronisation_page.RatioDenominator = Convert.ToDecimal(value); }
        }

        public PositionControl PositionControl
        {
            get { System.Diagnostics.Trace.Assert(m_pulse_follower_synchronisation_page.ValidateSettings, "invalid page"); return m_pulse_follower_synchronisation_page.PositionControl; }
            set { m_pulse_follower_synchronisation_page.PositionControl = value; }
        }

        public DirectionPolarity DirectionPolarity
        {
            get { System.Diagnostics.Trace.Assert(m_pulse_follower_synchronisation_page.ValidateSettings, "invalid page"); return m_pulse_follower_synchronisation_page.DirectionPolarity; }
            set { m_pulse_follower_synchronisation_page.DirectionPolarity = value; }
        }

        #endregion

        #region QS Interface

        /// <summary>
        /// Assigning the quick setup host marks this control as hosted by it. Done starts disabled
        /// and Skip visible until ShowSubPage and the refresh logic adjust them.
        /// </summary>
        IQSManager IQSPage.QSManager
        {
            set
            {
                m_quick_setup_manager = value;

                m_quick_setup_manager.DoneEnabled = false;
                m_quick_setup_manager.SkipVisible = true;

            }
        }

        bool IQSPage.IsWizard
        {
            get { return true; }
        }


        /// <summary>
        /// The host sees a single sub-page numbered 1 whatever the mode. The mode-dependent
        /// sequence inside it is tracked by m_active_page and driven through ShowSubPage.
        /// </summary>
        List<QSSubPage> IQSPage.SubPageList
        {
            get
            {
                List<QSSubPage> list = new List<QSSubPage>();
                list.Add(new QSSubPage(1, References.Properties.Resources.SubPageTitle, m_Subtitle, References.Properties.Resources.knob_32_hot));
                return list;
            }
        }

        /// <summary>
        /// Pages 1 to 6 each clear Controls and show one page, reporting that page's validity
        /// through valid. Page 6 is the end page and also sets done. Any other number returns false
        /// and leaves Controls untouched.
        /// </summary>
        private bool ShowSubPageAnalogueVelocity(int page_number, ref bool done, ref bool valid)
        {
            bool result = true;
            switch (page_number)
            {
                case 1:
                    UnloadPage();
                    Controls.Add(m_reference_mode_page);
                    valid = m_reference_mode_page.ValidateSettings;
                    break;
                case 2:
                    UnloadPage();
                    Controls.Add(m_analogue_input_range_page);
                    valid = m_analogue_input_range_page.ValidateSettings;
                    break;
                case 3:
                    UnloadPage();
                    Controls.Add(m_velocity_range_page);
                    valid = m_velocity_range_page.ValidateSettings;
                    break;
                case 4:
                    UnloadPage();
                    Controls.Add(m_analogue_velocity_relationship_page);
                    valid = m_analogue_velocity_relationship_page.ValidateSettings;
                    break;
                case 5:
                    UnloadPage();
                    Controls.Add(m_analogue_input_summary_page);
                    valid = m_analogue_input_summary_page.ValidateSettings;
                    break;
                case 6:
                    UnloadPage();
                    Controls.Add(m_reference_end);
                    valid = m_reference_end.ValidateSettings;
                    done = true;
                    break;
                default:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Same pattern for preset velocity, with five pages and the end page at 5.
        /// </summary>
        private bool ShowSubPagePresetVelocity(int page_number, ref bool done, ref bool valid)
        {
            bool result = true;
            switch (page_number)
            {
                case 1:
                    UnloadPage();
                    Controls.Add(m_reference_mode_page);
                    valid = m_reference_mode_page.ValidateSettings;
                    break;
                case 2:
                    UnloadPage();
                    Controls.Add(m_velocity_range_page);
                    valid = m_velocity_range_page.ValidateSettings;
                    break;
                case 3:
                    UnloadPage();
                    Controls.Add(m_preset_velocity_page);
                    valid = m_preset_velocity_page.ValidateSettings;
                    break;
                case 4:
                    UnloadPage();
                    Controls.Add(m_digital_input_summary_page);
                    valid = m_digital_input_summary_page.ValidateSettings;
                    break;
                case 5:
                    UnloadPage();
                    Controls.Add(m_reference_end);
                    valid = m_reference_end.ValidateSettings;
                    done = true;
                    break;
                default:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Torque sequence: mode, input range, torque relationship, input summary, end page.
        /// </summary>
        private bool ShowSubPageTorque(int page_number, ref bool done, ref bool valid)
        {
            bool result = true;
            switch (page_number)
            {
                case 1:
                    UnloadPage();
                    Controls.Add(m_reference_mode_page);
                    valid = m_reference_mode_page.ValidateSettings;
                    break;
                case 2:
                    UnloadPage();
                    Controls.Add(m_analogue_input_range_page);
                    valid = m_analogue_input_range_page.ValidateSettings;
                    break;
                case 3:
                    UnloadPage();
                    Controls.Add(m_analogue_torque_relationship_page);
                    valid = m_analogue_torque_relationship_page.ValidateSettings;
                    break;
                case 4:
                    UnloadPage();
                    Controls.Add(m_analogue_input_summary_page);
                    valid = m_analogue_input_summary_page.ValidateSettings;
                    break;
                case 5:
                    UnloadPage();
                    Controls.Add(m_reference_end);
                    valid = m_reference_end.ValidateSettings;
                    done = true;
                    break;
                default:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Pulse follower sequence: mode, reference input, synchronisation, encoder summary, end
        /// page.
        /// </summary>
        private bool ShowSubPagePulseFollower(int page_number, ref bool done, ref bool valid)
        {
            bool result = true;
            switch (page_number)
            {
                case 1:
                    UnloadPage();
                    Controls.Add(m_reference_mode_page);
                    valid = m_reference_mode_page.ValidateSettings;
                    break;
                case 2:
                    UnloadPage();
                    Controls.Add(m_reference_input_page);
                    valid = m_reference_input_page.ValidateSettings;
                    break;
                case 3:
                    UnloadPage();
                    Controls.Add(m_pulse_follower_synchronisation_page);
                    valid = m_pulse_follower_synchronisation_page.ValidateSettings;
                    break;
                case 4:
                    UnloadPage();
                    Controls.Add(m_pulse_follower_summary_page);
                    valid = m_pulse_follower_summary_page.ValidateSettings;
                    break;
                case 5:
                    UnloadPage();
                    Controls.Add(m_reference_end);
                    valid = m_reference_end.ValidateSettings;
                    done = true;
                    break;
                default:
                    result = false;
                    break;
            }
            return result;
        }

        bool IQSPage.ShowSubPage(int page_number)
        {
            bool result = true;
            bool done = false;
            bool valid = false;

            // Cleared directly rather than through ActivePageValid so the buttons do not refresh
            // until the new page's validity is known.
            m_active_page_valid = false;

            switch (ReferenceMode)
            {
                case Mode.AnalogueVelocity:
                    result = ShowSubPageAnalogueVelocity(page_number, ref done, ref valid);
                    break;
                case Mode.PresetVelocity:
                    result = ShowSubPagePresetVelocity(page_number, ref done, ref valid);
                    break;
                case Mode.Torque:
                    result = ShowSubPageTorque(page_number, ref done, ref valid);
                    break;
                case Mode.PulseFollower:
                    result = ShowSubPagePulseFollower(page_number, ref done, ref valid);
                    break;
            }

            // m_active_page and the host's SubPage move only when the mode's helper accepted the
            // number, so an out-of-range request leaves the wizard where it was.
            if (result)
            {
                m_active_page = page_number;
                if (QS_Manager != null)
                {
                    QS_Manager.SubPage = m_active_page;
                }
            }

            // Order matters: the Done/OK state is set first, then ActivePageValid stores the page
            // validity and refreshes Back, Next and Skip, which overrides the Skip visibility
            // passed here.
            UpdateDoneSkipButtons(done, true);
            ActivePageValid = valid;
            return result;
        }

        /// <summary>
        /// Every ShowSubPage* case calls this first, so exactly one wizard page is in Controls at a
        /// time.
        /// </summary>
        private void UnloadPage()       // helper routine to clear controls and ensure subsequent redraws of currently active page
        {
            Controls.Clear();
        }

        int IQSPage.PageNumber
        {
            get { return m_page_number; }
            set { m_page_number = value; }
        }

        private bool CanChangePageAnalogueVelocity(bool back, bool standalone)
        {
            bool result = true;
            switch (m_active_page)
            {
                case 1: // mode selection page
                    if(standalone)
                    {
                        result = back ? false : true;
                    }
                    break;
                case 6:
                    if (standalone)
                    {
                        result = back ? true : false;
                    }
                    break;
                case 2:
                case 3:
                case 4:
                case 5:
                    break;
                default:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Same rules as analogue velocity, with the end page at 5.
        /// </summary>
        private bool CanChangePagePresetVelocity(bool back, bool standalone)
        {
            bool result = true;
            switch (m_active_page)
            {
                case 1: // mode selection page
                    if (standalone)
                    {
                        result = back ? false : true;
                    }
                    break;
                case 5:
                    if (standalone)
                    {
                        result = back ? true : false;
                    }
                    break;
                case 2:
                case 3:
                case 4:
                    break;
                default:
                    result = false;
                    break;
            }
            return result;
        }

        private bool CanChangePageTorque(bool back, bool standalone)
        {
            bool result = true;
            switch (m_active_page)
            {
                case 1: // mode selection page
                    if (standalone)
                    {
                        result = back ? false : true;
                    }
                    break;
                case 5:
                    if (standalone)
                    {
                        result = back ? true : false;
                    }
                    break;
                case 2:
                case 3:
                case 4:
                    break;
                default:
                    result = false;
                    break;
            }
            return result;
        }

        private bool CanChangePagePulseFollower(bool back, bool standalone)
        {
            bool result = true;
            switch (m_active_page)
            {
                case 1: // mode selection page
                    if (standalone)
                    {
                        result = back ? false : true;
                    }
                    break;
                case 5:
                    if (standalone)
                    {
                        result = back ? true : false;
                    }
                    break;
                case 2:
                case 3:
                case 4:
                    break;
                default:
                    result = false;
                    break;
            }
            return result;
        }


        /// <summary>
        /// Standalone means a tool form is attached. That decides whether the first and last pages
        /// lock one direction. A mode outside the four known values blocks both directions.
        /// </summary>
        bool IQSPage.CanChangePage(bool back)
        {
            bool result = true;
            bool standalone = (TFManager != null) ? true : false;


            switch (ReferenceMode)
            {
                case Mode.AnalogueVelocity:
                    result = CanChangePageAnalogueVelocity(back, standalone);
                    break;
                case Mode.PresetVelocity:
                    result = CanChangePagePresetVelocity(back, standalone);
                    break;
                case Mode.Torque:
                    result = CanChangePageTorque(back, standalone);
                    break;
                case Mode.PulseFollower:
                    result = CanChangePagePulseFollower(back, standalone);
                    break;
                default:
                    result = false;
                    break;
            }

            return result;
        }

        #endregion

        #region CTSoftInterop functions

        /// <summary>
        /// Must be called before the control is used: it stores the drive and builds all pages, and
        /// every property, Change* call and navigation step goes through those page fields.
        /// </summary>
        void ICTSoftTool.Initialise(ICTSoftApplication app, ICTSoftDrive drive)
        {
            m_drive = drive;
            m_app = app;
            CreatePages();
        }

        /// <summary>
        /// Accepts any drive type.
        /// </summary>
        bool ICTSoftTool.SupportsDrive(DriveTypes dt)
        {
            return true;
        }

        /// <summary>
        /// The caption always comes from resources; assignments to it are ignored.
        /// </summary>
        string ICTSoftTool.Caption { get { return References.Properties.Resources.References; } set { } }
        string ICTSoftTool.Subtitle { get { return m_Subtitle; } set { m_Subtitle = value; } }

        Image ICTSoftTool.BannerImage
        {
            get { return References.Properties.Resources.knob_32_hot; }
        }

        UserControl ICTSoftTool.Control
        {
            get { return this; }
        }

        Image IQSPage.ExplorerImage
        {
            get { return References.Properties.Resources.knob_32_hot; } 
        }

        /// <summary>
        /// Puts the tool form in wizard mode with OK disabled. Next and Back delegate to the
        /// navigation handlers and then refresh the buttons because the page may have changed; OK
        /// runs Finalise, which commits only if the end page was reached by Next.
        /// </summary>
        IToolForm ICTSoftTool.ToolForm
        {
            set
            {
                m_tool_form = value;

                m_tool_form.WizardMode = true;
                m_tool_form.OKEnabled = false;

                m_tool_form.OnNext += new EventHandler((System.Object sender, EventArgs e) => { ((IQSNavigationEvents)this).Next(); UpdateNavigationButtons(); });
                m_tool_form.OnBack += new EventHandler((System.Object sender, EventArgs e) => { ((IQSNavigationEvents)this).Back(); UpdateNavigationButtons(); });
                // The OK handler never sets Cancel, so the form proceeds whether or not Finalise
                // wrote anything or reported an error.
                m_tool_form.OnOK += new CancelEventHandler((System.Object sender, CancelEventArgs e) => { Finalise(); });
            }
        }

        /// <summary>
        /// Reloads every page from the drive each time the tool is shown. The end page is marked
        /// standalone when no quick setup host is attached. The wizard is then enabled only if the
        /// drive has no indexer manager or its indexer is disabled.
        /// </summary>
        void IQSEvents.ToolShown()
        {
            Initialise();

            m_reference_end.Standalone = (QS_Manager == null) ? true : false;

            m_enable = false;               // to prevent flow through at initialisation
            try
            {
                if (Drive != null)
                {
                    if (Drive.IndexerManager != null)
                    {
                        m_enable = !Drive.IndexerManager.Enabled;
                    }
                    else
                    {
                        m_enable = true;
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, References.Properties.Resources.References, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            m_reference_mode_page.EnableControls = m_enable;
            // Stores true and refreshes the buttons, so their states reflect the m_enable just
            // computed.
            ActivePageValid = true;
        }

        void IQSEvents.ToolHidden()
        {
            // Disabling on hide blocks Next and the mode page's controls until the next ToolShown
            // recomputes m_enable.
            m_enable = false;               // to prevent flow through at termination
            m_reference_mode_page.EnableControls = m_enable;
        }

        bool IQSEvents.ValidatePage(bool Final)
        {
            // Always accepts; gating happens through the Next button state driven by
            // ActivePageValid.
            return true;    // let nav control it - active_page_valid
        }


        /// <summary>
        /// Delegates to Finalise, which writes only if commit is armed; true is returned even when
        /// nothing was written or a warning was shown.
        /// </summary>
        bool IQSEvents.CommitData(bool Final)
        {
            Finalise();
            return true;
        }

        void IQSEvents.WizardClosing()
        {

        }

        bool IQSEvents.Help()
        {
            return false;
        }
        #endregion

        #region Navigation
        /// <summary>
        /// Steps forward one page if CanChangePage allows it; if not, nothing moves but the result
        /// stays true. Moving from page 5 to page 6 arms commit before the end page is shown. On
        /// the end page or an unknown page the result is false.
        /// </summary>
        private bool AnalogueVelocityNext(ref bool valid_to_commit)
        {
            bool result = true;
            if (((IQSPage)this).CanChangePage(false))
            {
                switch (m_active_page)
                {
                    case 1:
                        ((IQSPage)this).ShowSubPage(2);
                        break;
                    case 2:
                        ((IQSPage)this).ShowSubPage(3);
                        break;
                    case 3:
                        ((IQSPage)this).ShowSubPage(4);
                        break;
                    case 4:
                        ((IQSPage)this).ShowSubPage(5);
                        break;
                    case 5:
                        valid_to_commit = true;
                        ((IQSPage)this).ShowSubPage(6);
                        break;
                    default:
                        result = false;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// As analogue velocity, but the end page is 5, so stepping from 4 to 5 arms commit.
        /// </summary>
        private bool PresetVelocityNext(ref bool valid_to_commit)
        {
            bool result = true;
            if (((IQSPage)this).CanChangePage(false))
            {
                switch (m_active_page)
                {
                    case 1:
                        ((IQSPage)this).ShowSubPage(2);
                        break;
                    case 2:
                        ((IQSPage)this).ShowSubPage(3);
                        break;
                    case 3:
                        ((IQSPage)this).ShowSubPage(4);
                        break;
                    case 4:
                        valid_to_commit = true;
                        ((IQSPage)this).ShowSubPage(5);
                        break;
                    default:
                        result = false;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Torque also arms commit on the step from page 4 onto end page 5.
        /// </summary>
        private bool TorqueNext(ref bool valid_to_commit)
        {
            bool result = true;
            if (((IQSPage)this).CanChangePage(false))
            {
                switch (m_active_page)
                {
                    case 1:
                        ((IQSPage)this).ShowSubPage(2);
                        break;
                    case 2:
                        ((IQSPage)this).ShowSubPage(3);
                        break;
                    case 3:
                        ((IQSPage)this).ShowSubPage(4);
                        break;
                    case 4:
                        valid_to_commit = true;
                        ((IQSPage)this).ShowSubPage(5);
                        break;
                    default:
                        result = false;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Pulse follower arms commit on the step from page 4 onto end page 5.
        /// </summary>
        private bool PulseFollowerNext(ref bool valid_to_commit)
        {
            bool result = true;
            if (((IQSPage)this).CanChangePage(false))
            {
                switch (m_active_page)
                {
                    case 1:
                        ((IQSPage)this).ShowSubPage(2);
                        break;
                    case 2:
                        ((IQSPage)this).ShowSubPage(3);
                        break;
                    case 3:
                        ((IQSPage)this).ShowSubPage(4);
                        break;
                    case 4:
                        valid_to_commit = true;
                        ((IQSPage)this).ShowSubPage(5);
                        break;
                    default:
                        result = false;
                        break;
                }
            }
            return result;
        }

        bool IQSNavigationEvents.Next()
        {

            bool result = true;
            // Finalise runs before the move, so pressing Next while commit is armed (only on the
            // end page) writes to the drive. The flag is then cleared, and only the step onto the
            // end page re-arms it. Under quick setup on the end page this writes and then returns
            // false because no later page exists.
            if (m_enable)
            {
                Finalise();
                m_valid_to_commit = false;

                switch (ReferenceMode)
                {
                    case Mode.AnalogueVelocity:
                        result = AnalogueVelocityNext(ref m_valid_to_commit);
                        break;
                    case Mode.PresetVelocity:
                        result = PresetVelocityNext(ref m_valid_to_commit);
                        break;
                    case Mode.Torque:
                        result = TorqueNext(ref m_valid_to_commit);
                        break;
                    case Mode.PulseFollower:
                        result = PulseFollowerNext(ref m_valid_to_commit);
                        break;
                }
            }

            // While disabled, Next neither commits nor moves and always reports false.
            return result && m_enable;
        }


        /// <summary>
        /// Steps back one page if CanChangePage allows it. Page 1 and unknown pages give false; a
        /// refused move still reports true.
        /// </summary>
        private bool AnalogueVelocityBack()
        {
            bool result = true;
            if (((IQSPage)this).CanChangePage(true))
            {
                switch (m_active_page)
                {
                    case 6:
                        ((IQSPage)this).ShowSubPage(5);
                        break;
                    case 5:
                        ((IQSPage)this).ShowSubPage(4);
                        break;
                    case 4:
                        ((IQSPage)this).ShowSubPage(3);
                        break;
                    case 3:
                        ((IQSPage)this).ShowSubPage(2);
                        break;
                    case 2:
                        ((IQSPage)this).ShowSubPage(1);
                        break;
                    default:
                        result = false;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Preset velocity steps back from its end page at 5.
        /// </summary>
        private bool PresetVelocityBack()
        {
            bool result = true;
            if (((IQSPage)this).CanChangePage(true))
            {
                switch (m_active_page)
                {
                    case 5:
                        ((IQSPage)this).ShowSubPage(4);
                        break;
                    case 4:
                        ((IQSPage)this).ShowSubPage(3);
                        break;
                    case 3:
                        ((IQSPage)this).ShowSubPage(2);
                        break;
                    case 2:
                        ((IQSPage)this).ShowSubPage(1);
                        break;
                    default:
                        result = false;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Torque steps back from its end page at 5.
        /// </summary>
        private bool TorqueBack()
        {
            bool result = true;
            if (((IQSPage)this).CanChangePage(true))
            {
                switch (m_active_page)
                {
                    case 5:
                        ((IQSPage)this).ShowSubPage(4);
                        break;
                    case 4:
                        ((IQSPage)this).ShowSubPage(3);
                        break;
                    case 3:
                        ((IQSPage)this).ShowSubPage(2);
                        break;
                    case 2:
                        ((IQSPage)this).ShowSubPage(1);
                        break;
                    default:
                        result = false;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Pulse follower steps back from its end page at 5.
        /// </summary>
        private bool PulseFollowerBack()
        {
            bool result = true;
            if (((IQSPage)this).CanChangePage(true))
            {
                switch (m_active_page)
                {
                    case 5:
                        ((IQSPage)this).ShowSubPage(4);
                        break;
                    case 4:
                        ((IQSPage)this).ShowSubPage(3);
                        break;
                    case 3:
                        ((IQSPage)this).ShowSubPage(2);
                        break;
                    case 2:
                        ((IQSPage)this).ShowSubPage(1);
                        break;
                    default:
                        result = false;
                        break;
                }
            }
            return result;
        }

        bool IQSNavigationEvents.Back()
        {
            bool result = true;

            // Leaving the end page backwards disarms commit, so the user must step forward onto it
            // again before Finalise writes.
            m_valid_to_commit = false;
            switch (ReferenceMode)
            {
                case Mode.AnalogueVelocity:
                    result = AnalogueVelocityBack();
                    break;
                case Mode.PresetVelocity:
                    result = PresetVelocityBack();
                    break;
                case Mode.Torque:
                    result = TorqueBack();
                    break;
                case Mode.PulseFollower:
                    result = PulseFollowerBack();
                    break;
            }
            return result;
        }

        bool IQSNavigationEvents.Skip()
        {
            // Skipping disarms commit and reports false, so nothing from this wizard is written on
            // skip.
            m_valid_to_commit = false;
            return false;
        }


        bool IQSNavigationEvents.Jump()
        {
            // Jumping away also disarms commit but reports true, unlike Skip.
            m_valid_to_commit = false;
            return true;
        }

        #endregion

    }
}
