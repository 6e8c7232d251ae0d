/*
 * Shows, for a chosen number of preset velocities, which terminals supply power and which digital
 * inputs pick a preset, followed by a table that maps input bit patterns to preset numbers.
 * Setting NoOfPresetVelocities stores the count and rebuilds the text at once. InformationText
 * writes the error message first and replaces it only for counts 1, 2, 4 or 8, each handled by its
 * own DigitalInput_ method. ValidateSettings accepts exactly those counts, so a valid setting
 * always displays a table. The title properties only restyle the read-only title box.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Security.Permissions;

namespace References

{
    /// <summary>
    /// Digital Input Summary
    /// </summary>
    public class DigitalInputSummary : System.Windows.Forms.UserControl
    {       

        /// <summary>
        /// Owning control passed to the constructor.
        /// </summary>
        ReferenceControl m_parent;

        /// <summary>
        /// Number of presets to describe. It stays 0 until NoOfPresetVelocities is set, so until
        /// then ValidateSettings reports false and the information box keeps its designer text.
        /// </summary>
        private int no_of_presets;
        
        private System.Windows.Forms.TextBox m_title_text;
        private System.Windows.Forms.GroupBox m_information_group;
        private System.Windows.Forms.RichTextBox m_information_text;
        private System.Windows.Forms.Label m_conflict_label;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes designer components only on an explicit Dispose, then lets the base class
        /// release the child controls.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DigitalInputSummary));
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
            // DigitalInputSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_conflict_label);
            this.Controls.Add(this.m_information_group);
            this.Controls.Add(this.m_title_text);
            this.Name = "DigitalInputSummary";
            this.m_information_group.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion



        /// <summary>
        /// Leaves the information box at its designer text; the owner must set NoOfPresetVelocities
        /// to get a description.
        /// </summary>
        public DigitalInputSummary(ReferenceControl parent)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();


            m_parent = parent;

        }



        /// <summary>
        /// One preset needs a single input, terminal 27, and both states of bit 0 select preset 1,
        /// so the input has no effect. The first assignment replaces whatever text was there,
        /// including the error message, and each following line is appended.
        /// </summary>
        private void DigitalInput_1()
        {

            m_information_text.Text = References.Properties.Resources.DigitalInputsToControl + " 1 " + References.Properties.Resources.PreVelocity + ":\n";

            m_information_text.Text += "\n";

            m_information_text.Text += References.Properties.Resources.DigitalRefTerms + "\n";
            m_information_text.Text += References.Properties.Resources.Underline + "\n";
            // Terminals 22 and 23 are listed as the +24V and 0V outputs; this block is repeated
            // unchanged for every count.
            m_information_text.Text += "  22: (" + References.Properties.Resources.Output + ")     +24V\n";
            m_information_text.Text += "  23: (" + References.Properties.Resources.Output + ")     0V\n";
            m_information_text.Text += "  27: (" + References.Properties.Resources.Input + ")      " + References.Properties.Resources.DigitalInput + " 0\n";

            m_information_text.Text += "\n";

            m_information_text.Text += References.Properties.Resources.Bit0Preset + "\n";
            m_information_text.Text += References.Properties.Resources.Underline + "\n";

            m_information_text.Text += "     0       1    \n";
            m_information_text.Text += "     1       1    \n";

        }

        /// <summary>
        /// Two presets also use only terminal 27: bit 0 low selects preset 1 and bit 0 high selects
        /// preset 2.
        /// </summary>
        private void DigitalInput_2()
        {

            m_information_text.Text = References.Properties.Resources.DigitalInputsToControl + " 2 " + References.Properties.Resources.PreVelocities + ":\n";

            m_information_text.Text += "\n";

            m_information_text.Text += References.Properties.Resources.DigitalRefTerms + "\n";
            m_information_text.Text += References.Properties.Resources.Underline + "\n";
            m_information_text.Text += "  22: (" + References.Properties.Resources.Output + ")     +24V\n";
            m_information_text.Text += "  23: (" + References.Properties.Resources.Output + ")     0V\n";
            m_information_text.Text += "  27: (" + References.Properties.Resources.Input + ")      " + References.Properties.Resources.DigitalInput + " 0\n";

            m_information_text.Text += "\n";

            m_information_text.Text += References.Properties.Resources.Bit0Preset + "\n";
            m_information_text.Text += References.Properties.Resources.Underline + "\n";

            m_information_text.Text += "     0       1    \n";
            m_information_text.Text += "     1       2    \n";

        }

        /// <summary>
        /// Four presets need two inputs, terminals 27 and 28 as bits 0 and 1. The table lists bit 1
        /// then bit 0, and the preset is the binary value plus one, e.g. 1 0 is 2 + 1 = 3.
        /// </summary>
        private void DigitalInput_4()
        {

            m_information_text.Text = References.Properties.Resources.DigitalInputsToControl + " 4 " + References.Properties.Resources.PreVelocities + ":\n";

            m_information_text.Text += "\n";

            m_information_text.Text += References.Properties.Resources.DigitalRefTerms + "\n";
            m_information_text.Text += References.Properties.Resources.Underline + "\n";
            m_information_text.Text += "  22: (" + References.Properties.Resources.Output + ")     +24V\n";
            m_information_text.Text += "  23: (" + References.Properties.Resources.Output + ")     0V\n";
            m_information_text.Text += "  27: (" + References.Properties.Resources.Input + ")      " + References.Properties.Resources.DigitalInput + " 0\n";
            m_information_text.Text += "  28: (" + References.Properties.Resources.Input + ")      " + References.Properties.Resources.DigitalInput + " 1\n";

            m_information_text.Text += "\n";

            m_information_text.Text += References.Properties.Resources.Bit10Preset + "\n";
            m_information_text.Text += References.Properties.Resources.Underline + "\n";

            m_information_text.Text += "     0  0         1   \n";
            m_information_text.Text += "     0  1         2   \n";
            m_information_text.Text += "     1  0         3   \n";
            m_information_text.Text += "     1  1         4   \n";

         }

        /// <summary>
        /// Eight presets need three inputs, terminals 27, 28 and 29 as bits 0, 1 and 2. The rows
        /// list bit 2, bit 1 and bit 0 and count up in binary, e.g. 1 0 1 is 4 + 1 = 5, giving
        /// preset 6.
        /// </summary>
        private void DigitalInput_8()
        {

            m_information_text.Text = References.Properties.Resources.DigitalInputsToControl + " 8 " + References.Properties.Resources.PreVelocities + ":\n";
            
            m_information_text.Text += "\n";
            
            m_information_text.Text += References.Properties.Resources.DigitalRefTerms + "\n";
            m_information_text.Text += References.Properties.Resources.Underline + "\n";
            m_information_text.Text += "  22: (" + References.Properties.Resources.Output + ")     +24V\n";
            m_information_text.Text += "  23: (" + References.Properties.Resources.Output + ")     0V\n";
            m_information_text.Text += "  27: (" + References.Properties.Resources.Input + ")      " + References.Properties.Resources.DigitalInput + " 0\n";
            m_information_text.Text += "  28: (" + References.Properties.Resources.Input + ")      " + References.Properties.Resources.DigitalInput + " 1\n";
            m_information_text.Text += "  29: (" + References.Properties.Resources.Input + ")      " + References.Properties.Resources.DigitalInput + " 2\n";
            
            m_information_text.Text += "\n";
            
            m_information_text.Text += References.Properties.Resources.Bit210Preset + "\n";
            m_information_text.Text += References.Properties.Resources.Underline + "\n";

            // Rows run in binary order, so each row's position from zero equals its bit value and
            // the preset is one more.
            m_information_text.Text += "     0  0  0         1  \n";
            m_information_text.Text += "     0  0  1         2  \n";
            m_information_text.Text += "     0  1  0         3  \n";
            m_information_text.Text += "     0  1  1         4  \n";
            m_information_text.Text += "     1  0  0         5  \n";
            m_information_text.Text += "     1  0  1         6  \n";
            m_information_text.Text += "     1  1  0         7  \n";
            m_information_text.Text += "     1  1  1         8  \n";
        }



       /// <summary>
       /// Writing the error text first makes it the result for any count without a case, such as 0,
       /// 3 or 16, because each case method overwrites the box entirely.
       /// </summary>
       private void InformationText()
       {

           m_information_text.Text = References.Properties.Resources.Error;

           switch (no_of_presets)
           {
               case 1:
                   DigitalInput_1();
                   break;

               case 2:
                   DigitalInput_2();
                   break;

               case 4:
                   DigitalInput_4();
                   break;

               case 8:
                   DigitalInput_8();
                   break;
           }

       }



       /// <summary>
       /// Write-only; every assignment, even of the same count, rebuilds the whole text
       /// immediately.
       /// </summary>
       public int NoOfPresetVelocities
       {
           set
           {
               no_of_presets = value;
               InformationText();
           }

       }

       /// <summary>
       /// The title setters change only the read-only title box and leave the information text
       /// alone.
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

       public bool ValidateSettings
       {
           get
           {

               // Accepts the counts that have an input table: 1, 2, 4 and 8; any other count is
               // invalid.
               if ((no_of_presets != 1)&&(no_of_presets != 2)&&(no_of_presets != 4)&&(no_of_presets != 8))
               {
                   return false;
               }
               else
               {
                   return true;
               }
           }

       }
    }

}
