/*
 * A user control that lays a borderless TextBox over a docked NumericUpDown and shows the text
 * only while the spinner's value equals a stored marker value, m_value. The visibility check runs
 * again in both constructors, on Leave and each time Value is set. Enter hides the overlay so the
 * spinner can be edited, unless the control is read-only. Range, precision, separator and init
 * calls pass straight through to the inner NumericUpDown.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace MotorGrid
{
    public class NumericTextUpDown : UserControl
    {
        private IContainer components;
         private NumericUpDown m_numericUpDown;
        private TextBox m_text;
        /// <summary>
        /// Marker value: while the spinner holds exactly this value, the overlay text is shown
        /// instead of the number. It is zero unless set through the second constructor or
        /// OverlayValue.
        /// </summary>
        private decimal m_value;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Desginer code

        private void InitializeComponent()
        {
            this.m_numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_text = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // m_numericUpDown
            // 
            this.m_numericUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_numericUpDown.Location = new System.Drawing.Point(0, 0);
            this.m_numericUpDown.Name = "m_numericUpDown";
            this.m_numericUpDown.Size = new System.Drawing.Size(159, 20);
            this.m_numericUpDown.TabIndex = 0;
            // 
            // m_text
            // 
            this.m_text.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_text.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_text.Location = new System.Drawing.Point(3, 3);
            this.m_text.Name = "m_text";
            this.m_text.Size = new System.Drawing.Size(139, 13);
            this.m_text.TabIndex = 1;
            // 
            // NumericTextUpDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_numericUpDown);
            this.Controls.Add(this.m_text);
            this.Name = "NumericTextUpDown";
            this.Size = new System.Drawing.Size(159, 22);
            this.Enter += new System.EventHandler(this.NumericTextUpDown_Enter);
            this.Leave += new System.EventHandler(this.NumericTextUpDown_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.m_numericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public NumericTextUpDown()
        {
            InitializeComponent();
            this.m_text.Text = MotorGrid.Properties.Resources.Undef;
            // In this constructor m_value keeps its default of zero, which matches the spinner's
            // default value, so the overlay starts visible. It is brought to front so it draws
            // over the docked spinner.
            this.m_text.Visible = (m_numericUpDown.Value == m_value);
            if (this.m_text.Visible)
                this.m_text.BringToFront();
        }
        public NumericTextUpDown(string text, Color fore_colour, Color back_colour, decimal value)
        {
            InitializeComponent();
            this.m_text.Text = text;
            this.m_text.ForeColor = fore_colour;
            this.m_text.BackColor = back_colour;
            this.m_value = value;
            // The overlay shows only if the given marker equals the value the spinner has right
            // after InitializeComponent.
            this.m_text.Visible = (m_numericUpDown.Value == m_value);
            if (this.m_text.Visible)
                this.m_text.BringToFront();
    }

        private void NumericTextUpDown_Enter(object sender, EventArgs e)
        {
            // When editable, the first entry hides the overlay and moves focus into the spinner so
            // typing edits the number.
            if (!this.m_numericUpDown.ReadOnly) 
            {
                if (this.m_text.Visible)
                {
                    this.m_text.Visible = false;
                    this.m_numericUpDown.Select();
                }
            }
            else
            {
                // When read-only, focus stays on the overlay text box, which the ReadOnly setter
                // has also made read-only.
                this.m_text.Focus();
            }
        }
        private void NumericTextUpDown_Leave(object sender, EventArgs e)
        {
           // If the user leaves the spinner at the marker value, the overlay comes back; any other
           // value stays visible as a number.
           this.m_text.Visible = (this.m_numericUpDown.Value == m_value);
            if (this.m_text.Visible)
                this.m_text.BringToFront();
        }

        public string OverlayText
        {
            get
            {
                return this.m_text.Text;
            }
            set
            {
                this.m_text.Text = value;
            }
        }

        public decimal OverlayValue
        {
            get
            {
                return this.m_value;
            }
            // Setting the marker does not recheck the overlay; the new marker takes effect at the
            // next Value set or Leave.
            set
            {
                this.m_value = value;
            }
        }

        public decimal Maximum
        {
            get
            {
                return this.m_numericUpDown.Maximum;
            }
            set
            {
                this.m_numericUpDown.Maximum = value;
            }
        }
        public decimal Minimum
        {
            get
            {
                return this.m_numericUpDown.Minimum;
            }
            set
            {
                this.m_numericUpDown.Minimum = value;
            }
        }
        public int DecimalPlaces
        {
            get
            {
                return this.m_numericUpDown.DecimalPlaces;
            }
            set
            {
                this.m_numericUpDown.DecimalPlaces = value;
            }
        }
        public decimal Increment
        {
            get
            {
                return this.m_numericUpDown.Increment;
            }
            set
            {
                this.m_numericUpDown.Increment = value;
            }
        }

        public bool ThousandsSeparator
        {
            get
            {
                return this.m_numericUpDown.ThousandsSeparator;
            }
            set
            {
                this.m_numericUpDown.ThousandsSeparator = value;
            }
        }

        public decimal Value
        {
            get
            {
                return this.m_numericUpDown.Value;
            }
            set
            {
                this.m_numericUpDown.Value = value;
                // The comparison reads back the spinner's stored value. For example, with marker
                // 0, setting 0 shows the overlay and setting 5 hides it.
                this.m_text.Visible = (this.m_numericUpDown.Value == m_value);
                if (this.m_text.Visible)
                    this.m_text.BringToFront();
            }
        }

        public bool ReadOnly
        {
            get
            {
                return this.m_numericUpDown.ReadOnly;
            }
            set
            {
                this.m_numericUpDown.ReadOnly = value;
                // Child 0 of a NumericUpDown is its up/down button pair; disabling it blocks
                // spinning by mouse while read-only.
                this.m_numericUpDown.Controls[0].Enabled = !value;
                this.m_text.ReadOnly = value;
            }
        }
        /// <summary>
        /// Forwards to the spinner's ISupportInitialize, so Minimum, Maximum and Value can be set
        /// in any order until EndInit.
        /// </summary>
        public void BeginInit()
        {
            this.m_numericUpDown.BeginInit();
        }

        public void EndInit()
        {
            this.m_numericUpDown.EndInit();
        }
    }
}
