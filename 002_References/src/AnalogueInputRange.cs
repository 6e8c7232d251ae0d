/*
 * Lets the user pick an analogue input type and a range that depends on it, and maps each range to
 * labels for its two end points. Choosing a type refills the range list for that type and selects
 * its first entry, so every type change also resets the range. Both combo handlers turn list
 * positions into the InputType and InputRange fields and, once m_guard is set, tell the parent
 * ReferenceControl. The public InputType and InputRange setters only move the combo selection, so
 * they run through the same handlers. Set the type before the range, because the range setter
 * reads the current type.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using CTSoftQuickSetup;

namespace References
{
    public partial class AnalogueInputRange : UserControl
    {
        /// <summary>
        /// Order matters here. PopulateInputType selects index 0, which raises the type handler;
        /// that fills the range list and raises the range handler, leaving
        /// type_voltage_single_ended and range_0_10V. m_guard is still false during that chain, so
        /// the parent is not told about these defaults; it is set only afterwards, so later
        /// selection changes do notify the parent.
        /// </summary>
        public AnalogueInputRange(ReferenceControl parent)
        {
            InitializeComponent();

            // save reference to our parent object
            m_parent = parent;

            // fill in the possible values
            PopulateInputType();
            m_guard = true;
        }

        #region public members

        /// <summary>
        /// Returns the label for the start of a range, so the reversed ranges start at the high
        /// end: range_20_4mA gives 20mA here and 4mA from UpperRange. A value not listed keeps the
        /// Error resource string.
        /// </summary>
        public static string LowerRange(InputRange input_range)
        {
            string lower = Properties.Resources.Error;

            switch (input_range)
            {
                case InputRange.range_0_10V:
                    lower = "0V";
                    break;

                case InputRange.range_10_10V:
                    lower = "-10V";
                    break;

                case InputRange.range_0_20mA:
                    lower = "0mA";
                    break;

                case InputRange.range_20_0mA:
                    lower = "20mA";
                    break;

                case InputRange.range_4_20mA:
                    lower = "4mA";
                    break;

                case InputRange.range_20_4mA:
                    lower = "20mA";
                    break;
            }

            return lower;
        }

        /// <summary>
        /// Works like LowerRange with the same Error fallback: range_10_10V gives 10V here and -10V
        /// there, and range_20_0mA gives 0mA here.
        /// </summary>
        public static string UpperRange(InputRange input_range)
        {
            string upper = Properties.Resources.Error;

            switch (input_range)
            {
                case InputRange.range_0_10V:
                    upper = "10V";
                    break;

                case InputRange.range_10_10V:
                    upper = "10V";
                    break;

                case InputRange.range_0_20mA:
                    upper = "20mA";
                    break;

                case InputRange.range_20_0mA:
                    upper = "0mA";
                    break;

                case InputRange.range_4_20mA:
                    upper = "20mA";
                    break;

                case InputRange.range_20_4mA:
                    upper = "4mA";
                    break;
            }

            return upper;
        }

        #endregion

        #region private members

        /// <summary>
        /// Only the combo handlers write these two fields, and the property getters read them back.
        /// </summary>
        private InputType m_input_type;
        private InputRange m_input_range;
        private ReferenceControl m_parent;
        /// <summary>
        /// False until the constructor ends; while false, the handlers update the fields but skip
        /// the parent calls.
        /// </summary>
        private bool m_guard;

        #endregion

        #region private methods

        /// <summary>
        /// The order in which items are added sets the index mapping that the type handler and the
        /// InputType setter use: 0 single ended, 1 differential, 2 current loop.
        /// </summary>
        private void PopulateInputType()
        {
            m_input_type_comboBox.Items.Clear();
            m_input_type_comboBox.Items.Add(Properties.Resources.VoltSingleEnded);
            m_input_type_comboBox.Items.Add(Properties.Resources.VoltDifferential);
            m_input_type_comboBox.Items.Add(Properties.Resources.Current);

            // set to this item
            m_input_type_comboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Refills the range list for the type now selected: both voltage types offer the same two
        /// ranges and current loop offers four. The order of adds must match the index cases in the
        /// range handler and the InputRange setter. Selecting index 0 after the clear raises the
        /// range handler, so the first range of the new type becomes current.
        /// </summary>
        private void PopulateInputRange()
        {
            // clear down the combo box
            m_input_range_comboBox.Items.Clear();

            // run through the input types
            switch (m_input_type_comboBox.SelectedIndex)
            {
                // type_voltage_single_ended
                case 0:
                    m_input_range_comboBox.Items.Add(Properties.Resources.Range0to10V);
                    m_input_range_comboBox.Items.Add(Properties.Resources.Range10to10V);

                    // set to this item
                    m_input_range_comboBox.SelectedIndex = 0;
                    break;

                // type_voltage_differential
                case 1:
                    m_input_range_comboBox.Items.Add(Properties.Resources.Range0to10V);
                    m_input_range_comboBox.Items.Add(Properties.Resources.Range10to10V);

                    // set to this item
                    m_input_range_comboBox.SelectedIndex = 0;
                    break;

                // type_current_loop
                case 2:
                    m_input_range_comboBox.Items.Add(Properties.Resources.Range0to20mA);
                    m_input_range_comboBox.Items.Add(Properties.Resources.Range20to0mA);
                    m_input_range_comboBox.Items.Add(Properties.Resources.Range4to20mA);
                    m_input_range_comboBox.Items.Add(Properties.Resources.Range20to4mA);

                    // set to this item
                    m_input_range_comboBox.SelectedIndex = 0;
                    break;

                // Any other type index, such as -1 when nothing is selected, asserts and leaves
                // the range list empty.
                default:
                    Trace.Assert(false, "bad input type selection");
                    break;
            }
        }


        #endregion

        #region events

        private void m_input_type_comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // run through the input types
            switch (m_input_type_comboBox.SelectedIndex)
            {
                case 0:
                    m_input_type = InputType.type_voltage_single_ended;
                    break;

                case 1:
                    m_input_type = InputType.type_voltage_differential;
                    break;

                case 2:
                    m_input_type = InputType.type_current_loop;
                    break;

                default:
                    Trace.Assert(false, "bad input type selection");
                    break;
            }

            // update the parent
            if (m_guard)
            {
                // The parent is told before the range list is rebuilt, so m_input_range still
                // holds the previous type's range here. The new range is reported through
                // ChangeInputRange when PopulateInputRange selects its first entry.
                m_parent.ChangeInputType();
            }

            PopulateInputRange();
        }

        /// <summary>
        /// Reads the range index relative to the current type's list: index 1 means range_10_10V
        /// for a voltage type but range_20_0mA for current loop.
        /// </summary>
        private void m_input_range_comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // run through the input types
            switch (m_input_type_comboBox.SelectedIndex)
            {
                // type_voltage_single_ended
                case 0:
                // type_voltage_differential
                case 1:
                    // run through the input ranges
                    switch (m_input_range_comboBox.SelectedIndex)
                    {
                        case 0:
                            m_input_range = InputRange.range_0_10V;
                            break;

                        case 1:
                            m_input_range = InputRange.range_10_10V;
                            break;

                        // An index outside the list, such as -1, asserts and leaves m_input_range
                        // unchanged.
                        default:
                            Trace.Assert(false, "bad input range selection");
                            break;
                    }
                    break;

                // type_current_loop
                case 2:
                    // run through the input ranges
                    switch (m_input_range_comboBox.SelectedIndex)
                    {
                        case 0:
                            m_input_range = InputRange.range_0_20mA;
                            break;

                        case 1:
                            m_input_range = InputRange.range_20_0mA;
                            break;

                        case 2:
                            m_input_range = InputRange.range_4_20mA;
                            break;

                        case 3:
                            m_input_range = InputRange.range_20_4mA;
                            break;

                        default:
                            Trace.Assert(false, "bad input range selection");
                            break;
                    }
                    break;

                default:
                    Trace.Assert(false, "bad input type selection");
                    break;
            }

            // update the parent
            if (m_guard)
            {
                // Once the guard is set, this runs for every range selection, including the
                // automatic first selection after a type change.
                m_parent.ChangeInputRange();
            }
        }

        #endregion

        #region public properties

        /// <summary>
        /// The setter only moves the type selection; the type handler updates the field. If the
        /// index changes, the range list is rebuilt and reset to its first entry, and with m_guard
        /// set the parent gets both change calls. Selecting the type that is already current raises
        /// no event.
        /// </summary>
        public InputType InputType
        {
            get
            {
                return m_input_type;
            }
            set
            {
                switch (value)
                {
                    case InputType.type_voltage_single_ended:
                        m_input_type_comboBox.SelectedIndex = 0;
                        break;

                    case InputType.type_voltage_differential:
                        m_input_type_comboBox.SelectedIndex = 1;
                        break;

                    case InputType.type_current_loop:
                        m_input_type_comboBox.SelectedIndex = 2;
                        break;

                    default:
                        Trace.Assert(false, "bad input type selection");
                        break;
                }
            }
        }

        /// <summary>
        /// Maps the value to its list position for the current m_input_type, so the type must be
        /// set first. A range from the other family, for example range_4_20mA while a voltage type
        /// is selected, asserts and leaves the selection as it was.
        /// </summary>
        public InputRange InputRange
        {
            get
            {
                return m_input_range;
            }
            set
            {
                switch (m_input_type)
                {
                    case InputType.type_voltage_single_ended:
                    case InputType.type_voltage_differential:
                        switch (value)
                        {
                            case InputRange.range_0_10V:
                                m_input_range_comboBox.SelectedIndex = 0;
                                break;

                            case InputRange.range_10_10V:
                                m_input_range_comboBox.SelectedIndex = 1;
                                break;

                            default:
                                Trace.Assert(false, "bad input range selection");
                                break;
                        }
                        break;

                    case InputType.type_current_loop:
                        switch (value)
                        {
                            case InputRange.range_0_20mA:
                                m_input_range_comboBox.SelectedIndex = 0;
                                break;

                            case InputRange.range_20_0mA:
                                m_input_range_comboBox.SelectedIndex = 1;
                                break;

                            case InputRange.range_4_20mA:
                                m_input_range_comboBox.SelectedIndex = 2;
                                break;

                            case InputRange.range_20_4mA:
                                m_input_range_comboBox.SelectedIndex = 3;
                                break;

                            default:
                                Trace.Assert(false, "bad input range selection");
                                break;
                        }
                        break;

                    default:
                        Trace.Assert(false, "bad input type selection");
                        break;
                }
            }
        }

        /// <summary>
        /// These write-only setters change only the title box.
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
        /// Always reports valid, since every reachable type and range is accepted.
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
