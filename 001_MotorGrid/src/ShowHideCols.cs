/*
 * Dialog for choosing which DataGridView columns are visible. On load it lists only the columns
 * whose names ACMotor.IsProperty accepts for the given motor type, checked by their current
 * visibility. It also records a CheckElement with each listed column's index. Done copies the
 * check states into those elements by position and returns OK, while Cancel leaves them at the
 * visibility read on load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MotorGrid
{
    public class ShowHideCols : Form
    {
        private IContainer components;
        private Button btnDone;
        private Button btnCancel;
        private CheckedListBox chkLB;
        private Label label1;

        private List<CheckElement> mColCheckBoxes = new List<CheckElement>();

        private DataGridView mGrid;
        private MotorType m_type;

        public ShowHideCols(DataGridView grid, MotorType type)
        {
            InitializeComponent();
            
            mGrid = grid;
            m_type = type;

            // Defaults to Cancel so closing the form by the title bar also reports cancel.
            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ShowHideCols));
            btnDone = new Button();
            btnCancel = new Button();
            chkLB = new CheckedListBox();
            label1 = new Label();
            SuspendLayout();
            // 
            // btnDone
            // 
            resources.ApplyResources(btnDone, "btnDone");
            btnDone.Name = "btnDone";
            btnDone.UseVisualStyleBackColor = true;
            btnDone.Click += new EventHandler(btnDone_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // chkLB
            // 
            resources.ApplyResources(chkLB, "chkLB");
            chkLB.CheckOnClick = true;
            chkLB.FormattingEnabled = true;
            chkLB.Name = "chkLB";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // ShowHideCols
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(label1);
            Controls.Add(chkLB);
            Controls.Add(btnCancel);
            Controls.Add(btnDone);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ShowHideCols";
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += new EventHandler(AddRemoveCols_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        public List<CheckElement> CheckBoxes
        {
            get
            {
                return mColCheckBoxes;
            }
        }

        private void AddRemoveCols_Load(object sender, EventArgs e)
        {
            ACMotor temp = ACMotor.Create(m_type);

            chkLB.Items.Clear();
            foreach (DataGridViewColumn dgvc in mGrid.Columns)
            {
                if(temp.IsProperty(dgvc.Name))
                {   
                    chkLB.Items.Add(dgvc.HeaderText, dgvc.Visible);
                    // Items and elements are added in the same order, so list item i matches
                    // element i, which btnDone_Click relies on.
                    mColCheckBoxes.Add(new CheckElement(dgvc.Index, dgvc.Visible));
                }
            }
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < chkLB.Items.Count; ++i)
            {
                // For example, if only columns 1 and 4 qualify, item 0 sets the element with
                // ColumnIndex 1 and item 1 the one with ColumnIndex 4.
                mColCheckBoxes[i].Visible = chkLB.GetItemChecked(i);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }

    /// <summary>
    /// Pairs a grid column index with the visibility chosen for it.
    /// </summary>
    public class CheckElement
    {
        public bool Visible;
        public int ColumnIndex;

        public CheckElement(int index, bool visible)
        {
            Visible = visible;
            ColumnIndex = index;
        }
    }
}
