/*
 * Provides a panel where the user sets the torque that corresponds to the lower and upper ends of
 * an analogue input range, using one NumericUpDown for each end. When either value changes, the
 * owning ReferenceControl is told through ChangeMinRangeTorque or ChangeMaxRangeTorque and reads
 * the new value back through MinRangeTorque or MaxRangeTorque. Setting InputRange fills in the
 * labels and the input limits m_Imin and m_Imax. Each box's Validating step checks the pair
 * against those limits and, if it fails, restores the last value that passed. Validated clears the
 * error and stores the value as the new last good value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace References
{
    public partial class AnalogueTorqueRelationship : UserControl
    {
       
        /// <summary>
        /// Owner that receives change notifications. It is assigned only after InitializeComponent,
        /// so it is still null while the designer sets the initial values.
        /// </summary>
        private ReferenceControl m_parent;
        private bool m_guard;
        /// <summary>
        /// Holds the last range passed to the InputRange setter.
        /// </summary>
        private InputRange m_input_range;
        private double m_Imax = 100;
        /// <summary>
        /// Lower end of the input as a percentage. It is 0 for the unipolar ranges and -100 for
        /// range_10_10V, and it feeds both RangeCalcHelper calls.
        /// </summary>
        private double m_Imin;
        /// <summary>
        /// Input span passed to calcOffset as the range width. The shown code never changes it.
        /// </summary>
        private double m_Irange = 100;
        /// <summary>
        /// The last minimum and maximum values that passed validation. A rejected Validating step
        /// writes the matching one back into its box.
        /// </summary>
        private  double m_minMem;
        private  double m_maxMem = 100;

        public AnalogueTorqueRelationship(ReferenceControl parent)
        {
            InitializeComponent();

            m_parent = parent;
            // The guard is set only after the parent is stored, so any ValueChanged raised earlier
            // is ignored instead of calling through a null owner.
            m_guard = true;
        }

        private void m_minimum_range_torque_numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (m_guard)
                m_parent.ChangeMinRangeTorque();
        }

        private void m_maximum_range_torque_numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (m_guard)
                m_parent.ChangeMaxRangeTorque();
        }

        /// <summary>
        /// Applies the same lower bound to both boxes, so both ends of the relationship share one
        /// allowed torque range.
        /// </summary>
        public decimal MinimumTorque
        {
            set
            {
                m_minimum_range_torque_numericUpDown.Minimum = value;
                m_maximum_range_torque_numericUpDown.Minimum = value;
            }
        }

        public decimal MaximumTorque
        {
            set
            {
                m_minimum_range_torque_numericUpDown.Maximum = value;
                m_maximum_range_torque_numericUpDown.Maximum = value;
            }
        }

        public decimal MinRangeTorque
        {
            get 
            { 
                return m_minimum_range_torque_numericUpDown.Value; 
            }
            set 
            {
                // Clamps into the box's bounds before assigning, because NumericUpDown.Value
                // throws when given a value outside Minimum..Maximum. With the designer bounds of
                // -300..0, setting 50 stores 0 and setting -400 stores -300.
                if (value < m_minimum_range_torque_numericUpDown.Minimum)
                    m_minimum_range_torque_numericUpDown.Value = m_minimum_range_torque_numericUpDown.Minimum;
                else if (value > m_minimum_range_torque_numericUpDown.Maximum)
                    m_minimum_range_torque_numericUpDown.Value = m_minimum_range_torque_numericUpDown.Maximum;
                else
                    m_minimum_range_torque_numericUpDown.Value = value;
            }
           
        }

        public decimal MaxRangeTorque
        {
            get 
            { 
                return m_maximum_range_torque_numericUpDown.Value; 
            }
            set 
            {
                // Same clamping for the upper box. With the designer bounds of 0..300, setting 350
                // stores 300.
                if (value < m_maximum_range_torque_numericUpDown.Minimum)
                    m_maximum_range_torque_numericUpDown.Value = m_maximum_range_torque_numericUpDown.Minimum;
                else if (value > m_maximum_range_torque_numericUpDown.Maximum)
                    m_maximum_range_torque_numericUpDown.Value = m_maximum_range_torque_numericUpDown.Maximum;
                else
                    m_maximum_range_torque_numericUpDown.Value = value;
            }
        }

        public InputRange InputRange
        {
            set
            {
                m_input_range = value;
                // Each label is built from a resource prefix, the end of the range as given by
                // AnalogueInputRange, and a resource suffix.
                m_minimum_range_label.Text = Properties.Resources.TorqueAt + AnalogueInputRange.LowerRange(value) + Properties.Resources.PercentageMaxTorque;
                m_maximum_range_label.Text = Properties.Resources.TorqueAt + AnalogueInputRange.UpperRange(value) + Properties.Resources.PercentageMaxTorque;
                // Any value not listed below leaves m_Imin and m_Imax as they were.
                switch (value)
                {
                    case InputRange.range_0_10V:
                    case InputRange.range_0_20mA:
                    case InputRange.range_20_0mA:
                    case InputRange.range_4_20mA:
                    case InputRange.range_20_4mA:
                        {
                            m_Imax = 100;
                            m_Imin = 0;
                        }
                        break;
                    case InputRange.range_10_10V:
                        {
                            m_Imax = 100;
                            m_Imin = -100;
                            break;
                        }
                    default:
                        break;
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
                double range = Convert.ToDouble(MaxRangeTorque) - Convert.ToDouble(MinRangeTorque);
               
                return true;
            }
        }

        private void AnalogueTorqueRelationship_Load(object sender, EventArgs e)
        {
            
        }

        private void m_maximum_range_torque_numericUpDown_Validated(object sender, EventArgs e)
        {
            // Clears any earlier rejection message and records this value as the one to fall back
            // to next time.
            MaxTorqueError.SetError(m_maximum_range_torque_numericUpDown, "");
            m_maxMem = (double)m_maximum_range_torque_numericUpDown.Value;
        }

        private void m_maximum_range_torque_numericUpDown_Validating(object sender, CancelEventArgs e)
        {
            // The range and offset come from both current box values and the input limits. An
            // offset outside -100..100 is rejected.
            double Tmin = (double)m_minimum_range_torque_numericUpDown.Value;
             double Tmax = (double)m_maximum_range_torque_numericUpDown.Value;
                    double Trange = RangeCalcHelper.calcOrange(Tmax, Tmin, m_Imin);
                    double Toffset = RangeCalcHelper.calcOffset(Tmin, Trange, m_Imin, m_Irange);
                    if (Toffset > 100 || Toffset < -100)
                    {
                        // Cancelling keeps focus on the box. Writing the remembered value back
                        // raises ValueChanged, so the parent sees the restored value too.
                        e.Cancel = true;
                        MaxTorqueError.SetError(m_maximum_range_torque_numericUpDown,"The drive analog input cannot support the assymetrical torque range required");
                        m_maximum_range_torque_numericUpDown.Value = (decimal)m_maxMem;
                    }
        }


        private void m_minimum_range_torque_numericUpDown_Validated(object sender, EventArgs e)
        {
            MinTorqueError.SetError(m_minimum_range_torque_numericUpDown, "");
            m_minMem = (double)m_minimum_range_torque_numericUpDown.Value;

        }

        private void m_minimum_range_torque_numericUpDown_Validating(object sender, CancelEventArgs e)
        {
            // Uses the same check as the maximum box, so a change to either end is judged against
            // the other end's current value.
            double Tmin = (double)m_minimum_range_torque_numericUpDown.Value;
            double Tmax = (double)m_maximum_range_torque_numericUpDown.Value;
            double Trange = RangeCalcHelper.calcOrange(Tmax, Tmin, m_Imin);
            double Toffset = RangeCalcHelper.calcOffset(Tmin, Trange, m_Imin, m_Irange);
            if (Toffset > 100 || Toffset < -100)
            {
                e.Cancel = true;
                MinTorqueError.SetError(m_minimum_range_torque_numericUpDown, "The drive analog input cannot support the assymetrical torque range required");
                m_minimum_range_torque_numericUpDown.Value = (decimal)m_minMem;
            }
        }
    }
}
