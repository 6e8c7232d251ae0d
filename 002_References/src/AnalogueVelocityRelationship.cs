/*
 * Lets the user set the velocity, in RPM, that corresponds to each end of an analogue input range,
 * using two numeric boxes labelled with the range ends. Each edit of a box is reported to the
 * owning ReferenceControl. In bipolar mode the other box is then set to the negated value, so the
 * pair stays symmetric about zero. The owner drives the control through write-only properties:
 * Bipolar and MinimumVelocity/MaximumVelocity shape the box limits,
 * MinRangeVelocity/MaxRangeVelocity load clamped values, and ValidateSettings checks the pair.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Security.Permissions;


namespace References
{
    /// <summary>
    /// Analogue Velocity Relationship
    /// </summary>
    public class AnalogueVelocityRelationship : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Owner that is notified of each edit of either box; it is null until the constructor body
        /// assigns it.
        /// </summary>
        ReferenceControl m_parent;
        /// <summary>
        /// False while InitializeComponent applies designer values, so those values neither reach
        /// the still-null m_parent nor trigger mirroring; the constructor sets it true last.
        /// </summary>
        private bool m_guard;
        private bool m_bipolar;

        private System.Windows.Forms.TextBox m_title_text;
        private System.Windows.Forms.GroupBox m_control_group;
        private System.Windows.Forms.NumericUpDown m_maximum_range_velocity_numericUpDown;
        private System.Windows.Forms.NumericUpDown m_minimum_range_velocity_numericUpDown;
        private System.Windows.Forms.Label m_maximum_range_label;
        private System.Windows.Forms.Label m_minimum_range_label;
        private System.Windows.Forms.GroupBox m_information_group;
        private System.Windows.Forms.RichTextBox m_information_text;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public AnalogueVelocityRelationship(ReferenceControl parent)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();


            m_parent = parent;



            m_guard = true;

        }

        /// <summary>
        /// Notifies the owner, then in bipolar mode sets the maximum box to the negation, e.g.
        /// -1200 gives 1200. That raises the maximum box's handler, which notifies the owner again
        /// and writes -1200 back; because that equals the current value, NumericUpDown raises no
        /// further change and the exchange stops.
        /// </summary>
        private void m_minimum_range_velocity_numericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_guard)
            {
                m_parent.ChangeMinRangeVelocity();
            }

            if( m_guard && m_bipolar)
            {
                m_maximum_range_velocity_numericUpDown.Value = -m_minimum_range_velocity_numericUpDown.Value;
            }
        }

        /// <summary>
        /// Mirror of the minimum handler, with the same single echo back.
        /// </summary>
        private void m_maximum_range_velocity_numericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_guard)
            {
                m_parent.ChangeMaxRangeVelocity();
            }

            if (m_guard && m_bipolar)
            {
                m_minimum_range_velocity_numericUpDown.Value = -m_maximum_range_velocity_numericUpDown.Value;
            }

        }

        /// <summary>
        /// Re-derives only the minimum box's limits from the maximum box's limits; the values
        /// themselves are not assigned here.
        /// </summary>
        public bool Bipolar
        {
            get
            {
                return m_bipolar;
            }

            set
            {
                m_bipolar = value;

                // E.g. maximum box limits 0..3000 give minimum box limits -3000..0.
                if (value == true)
                {
                    m_minimum_range_velocity_numericUpDown.Maximum = -m_maximum_range_velocity_numericUpDown.Minimum;
                    m_minimum_range_velocity_numericUpDown.Minimum = -m_maximum_range_velocity_numericUpDown.Maximum;
                }
                else
                {
                    m_minimum_range_velocity_numericUpDown.Maximum = m_maximum_range_velocity_numericUpDown.Maximum;
                    m_minimum_range_velocity_numericUpDown.Minimum = m_maximum_range_velocity_numericUpDown.Minimum;
                }
            }
        }

        /// <summary>
        /// The mode in force at the moment of assignment decides which limits change. In bipolar
        /// mode, 0 keeps the maximum box at or above 0 and the minimum box at or below 0; otherwise
        /// both boxes share the floor.
        /// </summary>
        public decimal MinimumVelocity
        {
            set
            {
                if (m_bipolar == true)
                {
                    m_maximum_range_velocity_numericUpDown.Minimum = value;
                    m_minimum_range_velocity_numericUpDown.Maximum = -value;
                }
                else
                {
                    m_minimum_range_velocity_numericUpDown.Minimum = value;
                    m_maximum_range_velocity_numericUpDown.Minimum = value;
                }
            }
        }

        /// <summary>
        /// Counterpart of MinimumVelocity: in bipolar mode, 3000 caps the maximum box at 3000 and
        /// floors the minimum box at -3000; otherwise both boxes share the ceiling.
        /// </summary>
        public decimal MaximumVelocity
        {
            set
            {
                if (m_bipolar == true)
                {
                    m_maximum_range_velocity_numericUpDown.Maximum = value;
                    m_minimum_range_velocity_numericUpDown.Minimum = -value;
                }
                else
                {
                    m_minimum_range_velocity_numericUpDown.Maximum = value;
                    m_maximum_range_velocity_numericUpDown.Maximum = value;
                }
            }
        }


        /// <summary>
        /// Clamps to the box's current limits because NumericUpDown throws
        /// ArgumentOutOfRangeException for a Value outside Minimum..Maximum. E.g. limits -3000..0
        /// and value 100 store 0, so limits must be set before values.
        /// </summary>
        public decimal MinRangeVelocity
        {
            get
            {
                return m_minimum_range_velocity_numericUpDown.Value;
            }

            set
            {
                if (value < m_minimum_range_velocity_numericUpDown.Minimum)
                {
                    m_minimum_range_velocity_numericUpDown.Value = m_minimum_range_velocity_numericUpDown.Minimum;
                }
                else if (value > m_minimum_range_velocity_numericUpDown.Maximum)
                {
                    m_minimum_range_velocity_numericUpDown.Value = m_minimum_range_velocity_numericUpDown.Maximum;
                }
                else
                {
                    m_minimum_range_velocity_numericUpDown.Value = value;
                }
            }
        }

        /// <summary>
        /// Same clamping for the maximum box, e.g. limits 0..3000 turn 3500 into 3000.
        /// </summary>
        public decimal MaxRangeVelocity
        {
            get
            {
                return m_maximum_range_velocity_numericUpDown.Value;
            }

            set
            {
                if (value < m_maximum_range_velocity_numericUpDown.Minimum)
                {
                    m_maximum_range_velocity_numericUpDown.Value = m_maximum_range_velocity_numericUpDown.Minimum;
                }
                else if (value > m_maximum_range_velocity_numericUpDown.Maximum)
                {
                    m_maximum_range_velocity_numericUpDown.Value = m_maximum_range_velocity_numericUpDown.Maximum;
                }
                else
                {
                    m_maximum_range_velocity_numericUpDown.Value = value;
                }
            }
        }

        /// <summary>
        /// Puts the lower and upper ends of the given range, as AnalogueInputRange reports them,
        /// into the two box labels.
        /// </summary>
        public InputRange InputRange
        {
            set
            {
                m_minimum_range_label.Text = References.Properties.Resources.VelocityAt + AnalogueInputRange.LowerRange(value) + " (RPM):";
                m_maximum_range_label.Text = References.Properties.Resources.VelocityAt + AnalogueInputRange.UpperRange(value) + " (RPM):";
            }
        }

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
        /// Fails unless the maximum exceeds the minimum by at least 0.1, the one-decimal step the
        /// boxes show; in bipolar mode it also fails unless the two cancel to within 0.001. E.g.
        /// -1500 and 1500 pass, 1500 and 1500 fail the gap test, and -1499.9 with 1500 fails the
        /// symmetry test because the sum is 0.1.
        /// </summary>
        public bool ValidateSettings
        {
            get
            {
                bool ret_val = true;


                double difference = System.Convert.ToDouble( MaxRangeVelocity - MinRangeVelocity );

                if ( difference < 0.1)
                {
                    ret_val = false;
                }

                if (Bipolar)
                {
                    difference = System.Convert.ToDouble(MaxRangeVelocity) + System.Convert.ToDouble(MinRangeVelocity);

                    if (difference < 0.0)
                    {
                        difference = -difference;
                    }

                    if (difference > 0.001)
                    {
                        ret_val = false;
                    }
                }
                return ret_val;
            }
        }

        /// <summary>
        /// Disposes designer components only on an explicit Dispose, not from a finalizer; the base
        /// call then releases the child controls.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalogueVelocityRelationship));
            this.m_title_text = new System.Windows.Forms.TextBox();
            this.m_control_group = new System.Windows.Forms.GroupBox();
            this.m_maximum_range_velocity_numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_minimum_range_velocity_numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_maximum_range_label = new System.Windows.Forms.Label();
            this.m_minimum_range_label = new System.Windows.Forms.Label();
            this.m_information_group = new System.Windows.Forms.GroupBox();
            this.m_information_text = new System.Windows.Forms.RichTextBox();
            this.m_control_group.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_maximum_range_velocity_numericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_minimum_range_velocity_numericUpDown)).BeginInit();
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
            this.m_control_group.Controls.Add(this.m_maximum_range_velocity_numericUpDown);
            this.m_control_group.Controls.Add(this.m_minimum_range_velocity_numericUpDown);
            this.m_control_group.Controls.Add(this.m_maximum_range_label);
            this.m_control_group.Controls.Add(this.m_minimum_range_label);
            resources.ApplyResources(this.m_control_group, "m_control_group");
            this.m_control_group.Name = "m_control_group";
            this.m_control_group.TabStop = false;
            // 
            // m_maximum_range_velocity_numericUpDown
            // 
            this.m_maximum_range_velocity_numericUpDown.DecimalPlaces = 1;
            this.m_maximum_range_velocity_numericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.m_maximum_range_velocity_numericUpDown, "m_maximum_range_velocity_numericUpDown");
            this.m_maximum_range_velocity_numericUpDown.Name = "m_maximum_range_velocity_numericUpDown";
            this.m_maximum_range_velocity_numericUpDown.ValueChanged += new System.EventHandler(this.m_maximum_range_velocity_numericUpDown_ValueChanged);
            // 
            // m_minimum_range_velocity_numericUpDown
            // 
            this.m_minimum_range_velocity_numericUpDown.DecimalPlaces = 1;
            this.m_minimum_range_velocity_numericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.m_minimum_range_velocity_numericUpDown, "m_minimum_range_velocity_numericUpDown");
            this.m_minimum_range_velocity_numericUpDown.Name = "m_minimum_range_velocity_numericUpDown";
            this.m_minimum_range_velocity_numericUpDown.ValueChanged += new System.EventHandler(this.m_minimum_range_velocity_numericUpDown_ValueChanged);
            // 
            // m_maximum_range_label
            // 
            resources.ApplyResources(this.m_maximum_range_label, "m_maximum_range_label");
            this.m_maximum_range_label.Name = "m_maximum_range_label";
            // 
            // m_minimum_range_label
            // 
            resources.ApplyResources(this.m_minimum_range_label, "m_minimum_range_label");
            this.m_minimum_range_label.Name = "m_minimum_range_label";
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
            // AnalogueVelocityRelationship
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_information_group);
            this.Controls.Add(this.m_control_group);
            this.Controls.Add(this.m_title_text);
            this.Name = "AnalogueVelocityRelationship";
            this.m_control_group.ResumeLayout(false);
            this.m_control_group.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_maximum_range_velocity_numericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_minimum_range_velocity_numericUpDown)).EndInit();
            this.m_information_group.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
