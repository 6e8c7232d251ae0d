/*
 * Shows wiring guidance for the selected analogue input as text in a read-only box. Setting either
 * InputType or InputRange stores the value and rebuilds the text at once through InformationText,
 * which picks one of eight builders by type and then by range. Each builder replaces the whole
 * text and then appends terminal lines made from resource strings, so only the state after the
 * last setter call decides what is shown. Callers set the type first and then the range, so for a
 * moment the old range is paired with the new type.
 */
using System.Windows.Forms;
using System.Diagnostics;

namespace References
{
    public partial class AnalogueInputSummary : UserControl
    {
        /// <summary>
        /// Builds no information text, so the box keeps its designer-set content until a property
        /// is set.
        /// </summary>
        public AnalogueInputSummary(ReferenceControl parent)
        {
            InitializeComponent();

            m_parent = parent;
        }


        #region private members

        /// <summary>
        /// The heading shows the type and range names. Terminals 5 and 6 follow, with 6 tied to 0V
        /// at T3, then a second section lists terminals 3 and 4 as the 0V and +10V outputs. The
        /// first assignment replaces any earlier text and the rest append to it.
        /// </summary>
        private void SingleEnded_0_10V()
        {
            m_information_text.Text = Properties.Resources.VoltSingleEnded + ",\n" +
                                      Properties.Resources.Range0to10V + ":\n";

            m_information_text.Text += "\n";
            m_information_text.Text += Properties.Resources.AnalogueRefTerms + "\n";
            m_information_text.Text += Properties.Resources.Underline + "\n";
            m_information_text.Text += "  5:  (" + Properties.Resources.Input + ")       " + Properties.Resources.SingleEndedInput + "\n";
            m_information_text.Text += "  6:  (" + Properties.Resources.Input + ")       " + Properties.Resources.ConnectTo + " 0V (T3)\n";
            m_information_text.Text += "\n";
            m_information_text.Text += Properties.Resources.OtherTerms + "\n";
            m_information_text.Text += Properties.Resources.Underline + "\n";
            m_information_text.Text += "  3:  (" + Properties.Resources.Output + ")     0V\n";
            m_information_text.Text += "  4:  (" + Properties.Resources.Output + ")     +10V\n";

            return;
        }

        /// <summary>
        /// Gives the same terminal list as the 0 to 10V case; only the range name in the heading
        /// differs.
        /// </summary>
        private void SingleEnded_10_10V()
        {
            m_information_text.Text = Properties.Resources.VoltSingleEnded + ",\n" +
                                      Properties.Resources.Range10to10V + ":\n";

            m_information_text.Text += "\n";
            m_information_text.Text += Properties.Resources.AnalogueRefTerms + "\n";
            m_information_text.Text += Properties.Resources.Underline + "\n";
            m_information_text.Text += " 5:  (" + Properties.Resources.Input + ")       " + Properties.Resources.SingleEndedInput + "\n";
            m_information_text.Text += " 6:  (" + Properties.Resources.Input + ")       " + Properties.Resources.ConnectTo + " 0V (T3)\n";
            m_information_text.Text += "\n";
            m_information_text.Text += Properties.Resources.OtherTerms + "\n";
            m_information_text.Text += Properties.Resources.Underline + "\n";
            m_information_text.Text += "  3:  (" + Properties.Resources.Output + ")     0V\n";
            m_information_text.Text += "  4:  (" + Properties.Resources.Output + ")     +10V\n";

            return;
        }

        /// <summary>
        /// Differential wiring uses terminals 5 and 6 as the non-inverting and inverting inputs
        /// and, unlike the single-ended text, lists no other terminals.
        /// </summary>
        private void Differential_0_10V()
        {
            m_information_text.Text = Properties.Resources.VoltDifferential + ",\n" +
                                      Properties.Resources.Range0to10V + ":\n";

            m_information_text.Text += "\n";
            m_information_text.Text += Properties.Resources.AnalogueRefTerms + "\n";
            m_information_text.Text += Properties.Resources.Underline + "\n";
            m_information_text.Text += "  5:  (" + Properties.Resources.Input + ")      " + Properties.Resources.DiffInputNonInv + "\n";
            m_information_text.Text += "  6:  (" + Properties.Resources.Input + ")      " + Properties.Resources.DiffInputInv + "\n";

            return;
        }

        /// <summary>
        /// Matches the 0 to 10V differential text except for the range name.
        /// </summary>
        private void Differential_10_10V()
        {
            m_information_text.Text = Properties.Resources.VoltDifferential + ",\n" +
                                      Properties.Resources.Range10to10V + ":\n";

            m_information_text.Text += "\n";
            m_information_text.Text += Properties.Resources.AnalogueRefTerms + "\n";
            m_information_text.Text += Properties.Resources.Underline + "\n";
            m_information_text.Text += "  5:  (" + Properties.Resources.Input + ")      " + Properties.Resources.DiffInputNonInv + "\n";
            m_information_text.Text += "  6:  (" + Properties.Resources.Input + ")      " + Properties.Resources.DiffInputInv + "\n";

            return;
        }

        /// <summary>
        /// Current loop text: terminal 7 is the reference input and terminal 3 the 0V reference
        /// output, each labelled with the range name. An underline then separates the isolation
        /// warning and the loop burden note.
        /// </summary>
        private void CurrentLoop_0_20mA()
        {
            m_information_text.Text = Properties.Resources.Current + ",\n" +
                                      Properties.Resources.Range0to20mA + ":\n";

            m_information_text.Text += "\n";
            m_information_text.Text += Properties.Resources.AnalogueRefTerms + "\n";
            m_information_text.Text += Properties.Resources.Underline + "\n";
            m_information_text.Text += "  7:  " + Properties.Resources.Range0to20mA + " " + Properties.Resources.ReferenceInput + "\n";
            m_information_text.Text += "  3:  " + Properties.Resources.Range0to20mA + " " + Properties.Resources.ReferenceOutput + " (0V)\n";
            m_information_text.Text += "\n";
            m_information_text.Text += Properties.Resources.Underline + "\n";
            m_information_text.Text += Properties.Resources.IsolationWarning + "\n";
            m_information_text.Text += "\n";
            m_information_text.Text += Properties.Resources.ILoopBurden + "\n";

            return;
        }

        /// <summary>
        /// Uses the same layout as CurrentLoop_0_20mA with the 20 to 0mA range name.
        /// </summary>
        private void CurrentLoop_20_0mA()
        {
            m_information_text.Text = Properties.Resources.Current + ",\n" +
                                      Properties.Resources.Range20to0mA + ":\n";

            m_information_text.Text += "\n";
            m_information_text.Text += Properties.Resources.AnalogueRefTerms + "\n";
            m_information_text.Text += Properties.Resources.Underline + "\n";
            m_information_text.Text += "  7:  " + Properties.Resources.Range20to0mA + " " + Properties.Resources.ReferenceInput + "\n";
            m_information_text.Text += "  3:  " + Properties.Resources.Range20to0mA + " " + Properties.Resources.ReferenceOutput + " (0V)\n";
            m_information_text.Text += "\n";
            m_information_text.Text += Properties.Resources.Underline + "\n";
            m_information_text.Text += Properties.Resources.IsolationWarning + "\n";
            m_information_text.Text += "\n";
            m_information_text.Text += Properties.Resources.ILoopBurden + "\n";

            return;
        }

        /// <summary>
        /// Uses the same layout as CurrentLoop_0_20mA with the 4 to 20mA range name.
        /// </summary>
        private void CurrentLoop_4_20mA()
        {
            m_information_text.Text = Properties.Resources.Current + ",\n" +
                                      Properties.Resources.Range4to20mA + ":\n";

            m_information_text.Text += "\n";
            m_information_text.Text += Properties.Resources.AnalogueRefTerms + "\n";
            m_information_text.Text += Properties.Resources.Underline + "\n";
            m_information_text.Text += "  7:  " + Properties.Resources.Range4to20mA + " " + Properties.Resources.ReferenceInput + "\n";
            m_information_text.Text += "  3:  " + Properties.Resources.Range4to20mA + " " + Properties.Resources.ReferenceOutput + " (0V)\n";
            m_information_text.Text += "\n";
            m_information_text.Text += Properties.Resources.Underline + "\n";
            m_information_text.Text += Properties.Resources.IsolationWarning + "\n";
            m_information_text.Text += "\n";
            m_information_text.Text += Properties.Resources.ILoopBurden + "\n";

            return;
        }

        /// <summary>
        /// Uses the same layout as CurrentLoop_0_20mA with the 20 to 4mA range name.
        /// </summary>
        private void CurrentLoop_20_4mA()
        {
            m_information_text.Text = Properties.Resources.Current + ",\n" +
                                      Properties.Resources.Range20to4mA + ":\n";

            m_information_text.Text += "\n";
            m_information_text.Text += Properties.Resources.AnalogueRefTerms + "\n";
            m_information_text.Text += Properties.Resources.Underline + "\n";
            m_information_text.Text += "  7:  " + Properties.Resources.Range20to4mA + " " + Properties.Resources.ReferenceInput + "\n";
            m_information_text.Text += "  3:  " + Properties.Resources.Range20to4mA + " " + Properties.Resources.ReferenceOutput + " (0V)\n";
            m_information_text.Text += "\n";
            m_information_text.Text += Properties.Resources.Underline + "\n";
            m_information_text.Text += Properties.Resources.IsolationWarning + "\n";
            m_information_text.Text += "\n";
            m_information_text.Text += Properties.Resources.ILoopBurden + "\n";

            return;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Starts from the Error text so a type and range pair with no builder still shows
        /// something. Debug.Assert only fires in debug builds. For example, type_current_loop with
        /// range_4_20mA runs CurrentLoop_4_20mA, which overwrites the Error text.
        /// </summary>
        private void InformationText()
        {
            m_information_text.Text = Properties.Resources.Error;

            switch (m_input_type)
            {
                case InputType.type_voltage_single_ended:
                    switch (m_input_range)
                    {
                        case InputRange.range_0_10V:
                            SingleEnded_0_10V();
                            break;

                        case InputRange.range_10_10V:
                            SingleEnded_10_10V();
                            break;

                        // A voltage type paired with a current range ends here and keeps the Error
                        // text. This happens for a moment when the type setter runs before the
                        // matching range arrives.
                        default:
                            Debug.Assert(false, "bad input range selection");
                            break;
                    }
                    break;

                case InputType.type_voltage_differential:
                    switch (m_input_range)
                    {
                        case InputRange.range_0_10V:
                            Differential_0_10V();
                            break;

                        case InputRange.range_10_10V:
                            Differential_10_10V();
                            break;

                        default:
                            Debug.Assert(false, "bad input range selection");
                            break;
                    }
                    break;

                case InputType.type_current_loop:
                    switch (m_input_range)
                    {
                        case InputRange.range_0_20mA:
                            CurrentLoop_0_20mA();
                            break;

                        case InputRange.range_20_0mA:
                            CurrentLoop_20_0mA();
                            break;

                        case InputRange.range_4_20mA:
                            CurrentLoop_4_20mA();
                            break;

                        case InputRange.range_20_4mA:
                            CurrentLoop_20_4mA();
                            break;

                        // Likewise a current loop type still paired with a voltage range keeps the
                        // Error text until InputRange is set.
                        default:
                            Debug.Assert(false, "bad input range selection");
                            break;
                    }
                    break;

                default:
                    Debug.Assert(false, "bad input type selection");
                    break;
            }
        }

        #endregion

        #region private members

        private ReferenceControl m_parent;
        private InputRange m_input_range;
        /// <summary>
        /// Starts as differential, so a range set before any type is matched against the
        /// differential builders.
        /// </summary>
        private InputType m_input_type = InputType.type_voltage_differential;

        #endregion

        #region public properties

        /// <summary>
        /// Each set rebuilds the text using the stored range, which may still belong to the
        /// previous type until InputRange is set.
        /// </summary>
        public InputType InputType
        {
            set
            {
                m_input_type = value;

                InformationText();
            }
        }

        /// <summary>
        /// Each set rebuilds the text using the stored type; setting it after InputType gives the
        /// final text.
        /// </summary>
        public InputRange InputRange
        {
            set
            {
                m_input_range = value;

                InformationText();
            }
        }

        /// <summary>
        /// These write-only setters change only the title box and leave the information text alone.
        /// </summary>
        public string TitleText
        {
            set
            {
                m_title_text.Text = value;
            }
        }

        public System.Drawing.Color TitleForeColour
        {
            set
            {
                m_title_text.ForeColor = value;
            }
        }

        public System.Drawing.Color TitleBackColour
        {
            set
            {
                m_title_text.BackColor = value;
            }
        }

        /// <summary>
        /// Always valid, since the summary takes no user input.
        /// </summary>
        public bool ValidateSettings
        {
            get
            {
                return true;
            }
        }

        #endregion
    }
}
