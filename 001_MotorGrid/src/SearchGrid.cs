/*
 * Shows motors from two XML-backed motor readers, a main database for locked motors and a user
 * database for the rest, in a grid the user can filter, sort, add to, copy, edit, delete from and
 * pick a motor from; the picked motor can then be written to a drive. Initialise(app, drive) must
 * run before the Load event. It opens both readers, builds mKeyList from their keys and loads the
 * current motor. SearchGrid_Load then applies saved column visibility from the registry, fills the
 * grid and builds a sort button, a filter combo and a drag separator over each column. Each row
 * carries its motor in Tag and its mKeyList position in the Index cell, which is how handlers find
 * a row's key after sorting or deletion. Commit saves both databases, saves the current motor
 * beside the drive file and, while WriteMotor is checked, writes the motor's values to drive
 * parameters, each clamped to a limit read from the drive.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MotorGrid.Properties;
using CTSoftQuickSetup;
using CTSoftInterop;
using Microsoft.Win32;


namespace MotorGrid
{
    public partial class SearchGrid : UserControl, IQSPage, ICTSoftTool, IQSEvents
    {
        // this tool can search through the motor database and select the
        // motor parameters for use in the drive.
        //
        // the motor database and the user database are stored as xml files.
        // the grid is filtered with the combo boxes displayed above it.

        // private members
        ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchGrid));
        /// <summary>
        /// Sort state for the column header buttons; button_Click steps it from none to ascending
        /// to descending and back to none, and sets the clicked button's image to the matching
        /// imgSortArrows entry (0, 1 or 2).
        /// </summary>
        private enum SortValues { none, ascending, descending };
        /// <summary>
        /// One value serves all columns, so the direction a click applies depends on the last click
        /// on any column, not only on the clicked one.
        /// </summary>
        private SortValues sortDir = SortValues.none;
        /// <summary>
        /// resizeButtons places the grid at this Top and sets its height to panel1.Top minus this
        /// value minus 5 pixels.
        /// </summary>
        private int mGridTop; // this is the top of the grid below the combo boxes, filled in when the control loads.
        /// <summary>
        /// Chooses which keys Initialise reads, the registry subkey for column visibility, the file
        /// name of the saved current motor and what ACMotor.Create builds; the detail button does
        /// nothing for induction and vector types.
        /// </summary>
        private MotorType m_motor_type = MotorType.servo;
        /// <summary>
        /// Main keys followed by user keys. A motor's position here is what its grid row stores in
        /// the Index cell, so entries are only flagged Deleted and never removed, which keeps every
        /// stored position pointing at the same entry.
        /// </summary>
        private List<LockAndKey> mKeyList;
        /// <summary>
        /// Reader for motors whose key entry is Locked; populateMotorGrid and btnRegenNames_Click
        /// fetch those from here.
        /// </summary>
        private MotorDBReader mMainDB;
        /// <summary>
        /// Reader for unlocked motors; additions, copies, grid edits and deletions all go to this
        /// one.
        /// </summary>
        private MotorDBReader mUserDB;
        /// <summary>
        /// Set through CurrentMotor so the text box, the info text and the write check box follow
        /// it; the handlers assign it clones of grid motors.
        /// </summary>
        private ACMotor mCurrentMotor;
        /// <summary>
        /// X of the mouse within the separator panel at MouseDown; aPanel_MouseUp takes the
        /// difference to the release X as the width change.
        /// </summary>
        private int mouseDownX;
        private Panel movePanel;

        // various ctsoft general members
        private CTSoftInterop.ICTSoftDrive mDrive;
        private CTSoftInterop.ICTSoftApplication mApp;
        /// <summary>
        /// Given through the QSManager setter and may stay null, which ToolShown checks before
        /// using it.
        /// </summary>
        private IQSManager mQSM = null;
        /// <summary>
        /// Given through the ToolForm setter, which also hooks the form's OK and help events.
        /// </summary>
        private IToolForm mToolForm = null;
        private int mPageNumber;

        // grid members
        string[] mManufacturers = new string[0];
        /// <summary>
        /// Keyed by column Name and filled in SearchGrid_Load; resizeButtons looks up every column
        /// here, so it must not lay out before each column has an entry.
        /// </summary>
        Dictionary<string, Button> mGridButtons = new Dictionary<string, Button>();
        /// <summary>
        /// Each combo's Tag holds the filter values its items map to (bands, names or flags);
        /// comboBox_SelectedIndexChanged copies the chosen one into the column's Tag.
        /// </summary>
        Dictionary<string, ComboBox> mGridCombos = new Dictionary<string, ComboBox>();
        /// <summary>
        /// Thin draggable panels at the right edge of each column header, used to change column
        /// widths with the mouse.
        /// </summary>
        Dictionary<string, Panel> mGridSeps = new Dictionary<string, Panel>();

        /// <summary>
        /// While true, grdMotorDetails_SelectionChanged does nothing; it starts true so selection
        /// changes while the control is built and loaded leave the buttons alone.
        /// </summary>
        bool m_guard_selection_change = true;
        /// <summary>
        /// While true, resizeButtons returns at once; it starts true because the grid can raise
        /// resize and width events before the button, combo and separator dictionaries are filled.
        /// </summary>
        bool m_guard_column_change = true;

        // motor lock/unlock members
        private bool editCurrentMotor = false;

        private string m_motor_code = ""; // used to create a motor from the drive when the motor in the database is selected.
        private string m_motor_description = ""; // used to create a motor from the drive when the motor in the database is selected.

        // old motor parameters for create from drv when dbase motor not available.
        private double m_Icont;
        /// <summary>
        /// These fields are filled by loadCurrentMotor from drive parameters when no saved motor
        /// file could be read; a failed read leaves the field's earlier value, zero at first.
        /// </summary>
        private int m_BaseSpeed;
        private int m_BaseVolts;
        private int m_Poles;
        private double m_Kt;
        private double m_Ke;
        private double m_Inertia;
        private double m_TTC;

        // bool proeprties
        public bool WriteMotor
        {
            // Mirrors chkWrite; writeCurrentMotorToDrive writes to the drive only while it is
            // checked, and clears it when it does.
            get
            {
                return chkWrite.Checked;
            }
            // Setting a different value raises chkWrite_CheckedChanged, which swaps the info text.
            set
            {
                chkWrite.Checked = value;
            }
        }

        #region grid methods

        // Logic for the DataGridView:
        //
        // 1) Buttons and comboboxes are used to filter the motors
        // 2) Resizing of columns calls resize buttons
        //

        public SearchGrid()
        {
            // Only builds the designer controls; the header buttons, combos and separators are
            // created later in SearchGrid_Load.
            InitializeComponent();
            txtInfoText.Tag = 0;  // this isused to stop the folding of this thin control.
        }

        /// <summary>
        /// Builds the filter header once: column visibility from the registry, rows from mKeyList,
        /// then one sort button, filter combo and separator per column, then the combo items and
        /// bands, and finally the layout. Initialise(app, drive) must have run first, since
        /// RegistryRead uses App and populateMotorGrid uses mKeyList.
        /// </summary>
        private void SearchGrid_Load(object sender, EventArgs e)
        {
            // Runs before the header controls exist; visibility changes made here cause no
            // relayout because m_guard_column_change is still true.
            RegistryRead();

            // Fills mManufacturers as it goes, which updateManuCombo below depends on.
            populateMotorGrid();
            
            // Stays true until all header controls and combo items exist, and is cleared just
            // before resizeButtons.
            m_guard_column_change = true;

            // create the arrays of combos, buttons for filtering and "+" buttons for resizing
            foreach (DataGridViewColumn colNS in grdMotorDetails.Columns)
            {
                // Setup Button
                Button btn = new Button();
                // The button, combo and separator all carry the column Name, which the click,
                // filter and drag handlers use to find their column.
                btn.Name = colNS.Name;
                btn.FlatStyle = FlatStyle.Flat;
                // Image 0 is the unsorted arrow; button_Click switches among images 0, 1 and 2.
                btn.ImageList = imgSortArrows; // set the images
                btn.ImageIndex = 0;
                btn.ImageAlign = ContentAlignment.MiddleRight;
                btn.FlatAppearance.BorderSize = 1;
                btn.FlatAppearance.BorderColor = grdMotorDetails.GridColor;
                btn.Text = colNS.HeaderText;
                // Hidden until resizeButtons places it over a visible column.
                btn.Visible = false;
                btn.Click += new EventHandler(button_Click);
                btn.Top = 0;
                this.panel2.Controls.Add(btn);
                mGridButtons.Add(colNS.Name, btn);

                // Setup Filter Combobox
                ComboBox cmb = new ComboBox();
                cmb.Name = colNS.Name;
                cmb.Visible = false;
                // Every combo sits directly under its button, so all combos share the same Bottom.
                cmb.Top = btn.Bottom;
                cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                // Overwritten for each column with the same value, the bottom of the combo row,
                // which is where the grid top goes.
                mGridTop = cmb.Bottom;
                cmb.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
                this.panel2.Controls.Add(cmb);
                mGridCombos.Add(colNS.Name, cmb);

                // Setup Resizable Panel Separator
                Panel apan = new Panel();
                apan.Cursor = Cursors.SizeWE;
                apan.Top = btn.Top;
                apan.Height = 50; // default - reset later.
                apan.Name = colNS.Name;
                apan.MouseDown += new MouseEventHandler(aPanel_MouseDown);
                apan.MouseMove += new MouseEventHandler(aPanel_MouseMove);
                apan.MouseUp += new MouseEventHandler(aPanel_MouseUp);
                apan.Visible = true;
                apan.BackColor = grdMotorDetails.GridColor;
                this.panel2.Controls.Add(apan);
                mGridSeps.Add(colNS.Name, apan);

            }

            // Runs after the loop because it needs the Manufacturer combo, and after
            // populateMotorGrid because it lists the names that call collected.
            updateManuCombo();

            // now fill in the ranges where appropriate:
            ComboBox aCombo = mGridCombos["Freq"];
            // Item 0 is All; items 1 and 2 map to the bands 0 to 55 and 55 upward, so a motor at
            // 50 falls in the first band and one at 60 in the second.
            string[] strArr = new string[] {Resources.All,"50Hz","60Hz"};
            MinMax[] MinMaxArr = new MinMax[2];
            MinMaxArr[0].min = 0;
            MinMaxArr[0].max = 55;
            MinMaxArr[1].min = 55;
            MinMaxArr[1].max = double.PositiveInfinity;
            aCombo.Items.AddRange(strArr);
            // Combo item i, for i above 0, maps to MinMaxArr[i - 1]; the filter handler relies on
            // this offset of one for the All item.
            aCombo.Tag = MinMaxArr;
            // Setting the index raises comboBox_SelectedIndexChanged, and index 0 clears the
            // column's filter.
            aCombo.SelectedIndex = 0;

            // getRanges both labels the bands and sets the last band's max to PositiveInfinity in
            // this same array, which is the array then stored in Tag, so the last item matches
            // every value above its min.
            MinMaxArr = SelectionBands.Range(0, 0.2, 5);
            aCombo = mGridCombos["PF"];
            aCombo.Items.AddRange(getRanges(MinMaxArr));
            aCombo.Tag = MinMaxArr;
            aCombo.SelectedIndex = 0;

            // This one array serves Trated, Tpeak and Tstall; getRanges runs on it three times
            // with the same result, and all three Tags refer to it.
            MinMaxArr = SelectionBands.Range(0, 5, 5);
            aCombo = mGridCombos["Trated"];
            aCombo.Items.AddRange(getRanges(MinMaxArr));
            aCombo.Tag = MinMaxArr;
            aCombo.SelectedIndex = 0;
            aCombo = mGridCombos["Tpeak"];
            aCombo.Items.AddRange(getRanges(MinMaxArr));
            aCombo.Tag = MinMaxArr;
            aCombo.SelectedIndex = 0;
            aCombo = mGridCombos["Tstall"];
            aCombo.Items.AddRange(getRanges(MinMaxArr));
            aCombo.Tag = MinMaxArr;
            aCombo.SelectedIndex = 0;

            MinMaxArr = SelectionBands.Range(0, 0.5, 5);
            aCombo = mGridCombos["Tcog"];
            aCombo.Items.AddRange(getRanges(MinMaxArr));
            aCombo.Tag = MinMaxArr;
            aCombo.SelectedIndex = 0;

            MinMaxArr = SelectionBands.Range(0, 1, 5);
            aCombo = mGridCombos["Kt"];
            aCombo.Items.AddRange(getRanges(MinMaxArr));
            aCombo.Tag = MinMaxArr;
            aCombo.SelectedIndex = 0;

            MinMaxArr = SelectionBands.Range(0, 40, 5);
            aCombo = mGridCombos["Ke"];
            aCombo.Items.AddRange(getRanges(MinMaxArr));
            aCombo.Tag = MinMaxArr;
            aCombo.SelectedIndex = 0;

            MinMaxArr = SelectionBands.Range(2, 2, 10);
            aCombo = mGridCombos["Poles"];
            aCombo.Items.AddRange(getRanges(MinMaxArr));
            aCombo.Tag = MinMaxArr;
            aCombo.SelectedIndex = 0;

            // MaxSpeed and Speed share one array in the same way.
            MinMaxArr = SelectionBands.Range(0, 500, 10);
            aCombo = mGridCombos["MaxSpeed"];
            aCombo.Items.AddRange(getRanges(MinMaxArr));
            aCombo.Tag = MinMaxArr;
            aCombo.SelectedIndex = 0;
            aCombo = mGridCombos["Speed"];
            aCombo.Items.AddRange(getRanges(MinMaxArr));
            aCombo.Tag = MinMaxArr;
            aCombo.SelectedIndex = 0;

            MinMaxArr = SelectionBands.Range(0, 2, 10);
            aCombo = mGridCombos["ICont"];
            aCombo.Items.AddRange(getRanges(MinMaxArr));
            aCombo.Tag = MinMaxArr;
            aCombo.SelectedIndex = 0;
            aCombo = mGridCombos["Imax"];
            aCombo.Items.AddRange(getRanges(MinMaxArr));
            aCombo.Tag = MinMaxArr;
            aCombo.SelectedIndex = 0;

            MinMaxArr = SelectionBands.Range(0, 100, 10);
            aCombo = mGridCombos["TTC"];
            aCombo.Items.AddRange(getRanges(MinMaxArr));
            aCombo.Tag = MinMaxArr;
            aCombo.SelectedIndex = 0;

            MinMaxArr = SelectionBands.Range(0, 10, 10);
            aCombo = mGridCombos["R"];
            aCombo.Items.AddRange(getRanges(MinMaxArr));
            aCombo.Tag = MinMaxArr;
            aCombo.SelectedIndex = 0;

            MinMaxArr = SelectionBands.Range(0, 10, 10);
            aCombo = mGridCombos["L"];
            aCombo.Items.AddRange(getRanges(MinMaxArr));
            aCombo.Tag = MinMaxArr;
            aCombo.SelectedIndex = 0;

            MinMaxArr = SelectionBands.Range(0, 1, 10);
            aCombo = mGridCombos["Inertia"];
            aCombo.Items.AddRange(getRanges(MinMaxArr));
            aCombo.Tag = MinMaxArr;
            aCombo.SelectedIndex = 0;

            // Voltage uses fixed bands with its own labels instead of SelectionBands: item 1 is up
            // to 150 and item 4 is 350 upward.
            MinMaxArr = new MinMax[4];
            string[] optStr = new string[] { Resources.All,"150"+Resources.OrLess, "150"+Resources.To+"250","250"+Resources.To+"350","350"+Resources.OrMore};
            MinMaxArr[0].min = 0;
            MinMaxArr[0].max = 150;
            MinMaxArr[1].min = 150;
            MinMaxArr[1].max = 250;
            MinMaxArr[2].min = 250;
            MinMaxArr[2].max = 350;
            MinMaxArr[3].min = 350;
            MinMaxArr[3].max = double.PositiveInfinity;
            aCombo = mGridCombos["Voltage"];
            aCombo.Items.AddRange(optStr);
            aCombo.Tag = MinMaxArr;
            aCombo.SelectedIndex = 0;

            MinMaxArr = SelectionBands.Range(0, 2, 10);
            aCombo = mGridCombos["Power"];
            aCombo.Items.AddRange(getRanges(MinMaxArr));
            aCombo.Tag = MinMaxArr;
            aCombo.SelectedIndex = 0;

            // Items All, No and Yes are the same texts fillRow writes in the Lock cell.
            aCombo = mGridCombos["Lock"];
            aCombo.Items.AddRange(new string[] { Resources.All, Resources.No, Resources.Yes });
            bool[] boolArr = new bool[2];
            boolArr[0] = true;
            // With Tag {true, false}, item No (index 1) keeps rows with Locked == true and item
            // Yes (index 2) keeps Locked == false, which matches fillRow showing No for a locked
            // motor.
            aCombo.Tag = boolArr;
            aCombo.SelectedIndex = 0;

            // disbale some combo boxes
            mGridCombos["FBDevice"].Enabled = false;
            // These combos get no items and stay disabled; evalRanges has no case for their
            // columns either.
            mGridCombos["Index"].Enabled = false;
            mGridCombos["Desc"].Enabled = false;
            mGridCombos["Code"].Enabled = false;

            // Clears any selection the grid made while rows were added, without letting the
            // selection handler change the buttons.
            m_guard_selection_change = true;
            grdMotorDetails.ClearSelection();
            m_guard_selection_change = false;
            panel2.PerformLayout();

            // All header controls now exist, so resizeButtons may lay them out.
            m_guard_column_change = false;

            resizeButtons();
            grdMotorDetails.ClearSelection();
            // A fresh view starts with nothing queued for the drive, even when a motor file was
            // loaded.
            this.WriteMotor = false;
        }

        /// <summary>
        /// Rebuilds the Manufacturer combo from mManufacturers with All in front, so item k maps to
        /// mManufacturers[k - 1].
        /// </summary>
        private void updateManuCombo()
        {
            ComboBox cmb = mGridCombos["Manufacturer"];
            string[] manuStr= new string[mManufacturers.Length + 1];
            manuStr[0] = Resources.All;
            mManufacturers.CopyTo(manuStr, 1);
            cmb.Items.Clear(); // clear items firs to avoid duplication
            cmb.Items.AddRange(manuStr);
            // Tag refers to the current array; fillManNames replaces mManufacturers with a new
            // array, so this method must run again after it for new names to be selectable.
            cmb.Tag = mManufacturers;
            // Picks All, which clears any manufacturer filter.
            cmb.SelectedIndex = 0;
        }

        /// <summary>
        /// Counts every key entry, deleted ones included, so loops over it must skip Deleted
        /// entries.
        /// </summary>
        private int NoOfMotors
        {
            get
            {
                return mKeyList.Count;
            }
        }

        private MotorType MotorType
        {
            get
            {
                return m_motor_type;
            }
            set
            {
                m_motor_type = value;
            }
        }

        private ACMotor CurrentMotor
        {
            get
            {
                return mCurrentMotor;
            }
            // The setter also updates the UI: null shows NoMotorSelected and DBInfo1 and disables
            // chkWrite; a motor shows its description with DBInfo2 and enables it.
            set
            {
                mCurrentMotor = value;

                if (mCurrentMotor == null)
                {
                    txtBoxSelectedMotor.Text = Resources.NoMotorSelected;
                    txtInfoText.Text = Resources.DBInfo1;
                    chkWrite.Enabled = false;
                }
                else
                {
                    // An empty description falls back to the motor's ToString text.
                    if (value.Description != "")
                    {
                        txtBoxSelectedMotor.Text = value.Description;
                    }
                    else
                    {
                        txtBoxSelectedMotor.Text = value.ToString();
                    }
                    txtInfoText.Text = Resources.DBInfo2;
                    chkWrite.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Asserts that Initialise has supplied a drive before it is used.
        /// </summary>
        private ICTSoftDrive Drive
        {
            get
            {
                Trace.Assert(mDrive != null, "bad drive");
                return mDrive;
            }
        }

        private ICTSoftApplication App
        {
            get
            {
                Trace.Assert(mApp != null, "bad application");
                return mApp;
            }
        }

        /// <summary>
        /// Position of the selected row in the grid's current order, or -1 when nothing is
        /// selected; it changes with sorting and deletion, unlike the Index cell.
        /// </summary>
        private int SelectedRow
        {
            get
            {
                int rowIndex = -1;
                if (grdMotorDetails.SelectedRows.Count > 0)
                {
                    DataGridViewRow row = grdMotorDetails.SelectedRows[0];
                    rowIndex = row.Index;
                }
                return rowIndex;
            }
        }

        /// <summary>
        /// Reads the Index cell of the selected row, which is the motor's position in mKeyList; it
        /// returns -1 when nothing is selected or the cell is not a number. Callers test
        /// SelectedRow first with &amp;&amp;, so the assert is not reached with no selection.
        /// </summary>
        private int IndexAtSelectedRow
        {
            get
            {
                Trace.Assert(this.SelectedRow >= 0, "bad row selection");
                int rowIndex = -1;
                if( this.SelectedRow >= 0 )
                {
                    int val = 0;
                    object num = grdMotorDetails.SelectedRows[0].Cells["Index"].Value;
                    // fillRow stores Index as a string, which is why the value is cast to string
                    // before parsing.
                    if( num != null && int.TryParse((string)num,out val))
                    {
                        rowIndex = val;
                    }
                }
                return rowIndex;
            }
        }

        /// <summary>
        /// The motor object that fillRow stored in the selected row's Tag.
        /// </summary>
        private ACMotor MotorAtSelectedRow
        {
            get
            {
                Trace.Assert(this.SelectedRow >= 0, "bad row selection");
                ACMotor aMotor = null;
                if (this.SelectedRow >= 0)
                {
                    // The cast needs the row's motor to be a ServoMotor; any other ACMotor type
                    // throws InvalidCastException here.
                    aMotor = (ServoMotor)grdMotorDetails.SelectedRows[0].Tag;
                }
                Trace.Assert(aMotor != null, "bad motor");
                return aMotor;
            }
        }

        /// <summary>
        /// Rebuilds all rows from mKeyList, skipping Deleted entries, and collects manufacturer
        /// names on the way.
        /// </summary>
        private void populateMotorGrid()
        {
            grdMotorDetails.ClearSelection();
            grdMotorDetails.Rows.Clear();
            for (int i = 0; i < NoOfMotors; i++)
            {
                if (mKeyList[i].Deleted == false)
                {
                    // get the locked or settable database.
                    ACMotor aMotor = null;
                    if (mKeyList[i].Locked)
                    {
                        aMotor = mMainDB.GetMotorByKey(mKeyList[i].Key);
                    }
                    else
                    {
                        aMotor = mUserDB.GetMotorByKey(mKeyList[i].Key);
                    }
                    // The Locked flag shown in the Lock cell and tested by the Lock filter comes
                    // from the key entry, not from the motor read back from the database.
                    aMotor.Locked = mKeyList[i].Locked;
                    // update the collection of manufacturers
                    fillManNames(aMotor.Manufacturer);

                    int row = grdMotorDetails.Rows.Add();
                    // Passes i, the key list position and not the row number, so the Index cell
                    // still identifies the key after sorting.
                    fillRow(row, aMotor, i);
                }
            }
        }

        /// <summary>
        /// Writes one motor into a grid row, with index as its mKeyList position. It is also called
        /// on an existing row to refresh it after an edit or a renaming.
        /// </summary>
        private void fillRow(int row, ACMotor aMotor, int index)
        {
            grdMotorDetails.Rows[row].Cells["Manufacturer"].Value = aMotor.Manufacturer;
            grdMotorDetails.Rows[row].Cells["Code"].Value = aMotor.Code;
            // Multi-line descriptions become one line in the cell.
            grdMotorDetails.Rows[row].Cells["Desc"].Value = aMotor.Description.Replace("\r\n", " ");
            // Only servo motors get their numeric cells filled; other types get manufacturer, code
            // and description, plus the Tag and the read-only flag below.
            if (aMotor is ServoMotor)
            {
                grdMotorDetails.Rows[row].Cells["PF"].Value = "N/A";
                grdMotorDetails.Rows[row].Cells["Freq"].Value = "N/A";
                // Zero is shown as Undef instead of 0; filtering still uses the motor's numbers,
                // so such a motor is judged by the value 0.
                grdMotorDetails.Rows[row].Cells["Trated"].Value = ((ServoMotor)aMotor).Trated == 0 ? Resources.Undef : ((ServoMotor)aMotor).Trated.ToString();
                grdMotorDetails.Rows[row].Cells["Tpeak"].Value = ((ServoMotor)aMotor).Tpeak == 0 ? Resources.Undef : ((ServoMotor)aMotor).Tpeak.ToString();
                grdMotorDetails.Rows[row].Cells["Tstall"].Value = ((ServoMotor)aMotor).Tstall == 0 ? Resources.Undef : ((ServoMotor)aMotor).Tstall.ToString();
                grdMotorDetails.Rows[row].Cells["Tcog"].Value = ((ServoMotor)aMotor).Tcog == 0 ? Resources.Undef : ((ServoMotor)aMotor).Tcog.ToString();
                grdMotorDetails.Rows[row].Cells["Kt"].Value = ((ServoMotor)aMotor).Kt == 0 ? Resources.Undef : ((ServoMotor)aMotor).Kt.ToString();
                grdMotorDetails.Rows[row].Cells["Ke"].Value = ((ServoMotor)aMotor).Ke == 0 ? Resources.Undef : ((ServoMotor)aMotor).Ke.ToString();
                grdMotorDetails.Rows[row].Cells["Poles"].Value = ((ServoMotor)aMotor).Poles == 0 ? Resources.Undef : ((ServoMotor)aMotor).Poles.ToString();
                grdMotorDetails.Rows[row].Cells["ICont"].Value = ((ServoMotor)aMotor).Icont == 0 ? Resources.Undef : ((ServoMotor)aMotor).Icont.ToString();
                grdMotorDetails.Rows[row].Cells["Imax"].Value = ((ServoMotor)aMotor).Ipeak == 0 ? Resources.Undef : ((ServoMotor)aMotor).Ipeak.ToString();
                grdMotorDetails.Rows[row].Cells["TTC"].Value = ((ServoMotor)aMotor).ThermTimeConst == 0 ? Resources.Undef : ((ServoMotor)aMotor).ThermTimeConst.ToString();
                grdMotorDetails.Rows[row].Cells["R"].Value = ((ServoMotor)aMotor).StatorResistance == 0 ? Resources.Undef : ((ServoMotor)aMotor).StatorResistance.ToString();
                grdMotorDetails.Rows[row].Cells["L"].Value = ((ServoMotor)aMotor).StatorInductance == 0 ? Resources.Undef : ((ServoMotor)aMotor).StatorInductance.ToString();
                grdMotorDetails.Rows[row].Cells["Inertia"].Value = ((ServoMotor)aMotor).Inertia == 0 ? Resources.Undef : ((ServoMotor)aMotor).Inertia.ToString();
                grdMotorDetails.Rows[row].Cells["Voltage"].Value = ((ServoMotor)aMotor).BaseVolts == 0 ? Resources.Undef : ((ServoMotor)aMotor).BaseVolts.ToString();
                grdMotorDetails.Rows[row].Cells["Speed"].Value = ((ServoMotor)aMotor).BaseSpeed == 0 ? Resources.Undef : ((ServoMotor)aMotor).BaseSpeed.ToString();
                grdMotorDetails.Rows[row].Cells["MaxSpeed"].Value = ((ServoMotor)aMotor).MaxSpeed == 0 ? Resources.Undef : ((ServoMotor)aMotor).MaxSpeed.ToString();
                grdMotorDetails.Rows[row].Cells["Power"].Value = ((ServoMotor)aMotor).Power == 0 ? Resources.Undef : ((ServoMotor)aMotor).Power.ToString();
                grdMotorDetails.Rows[row].Cells["FBDevice"].Value = "N/A";
                // Key list position as text; IndexAtSelectedRow, btnDelMot_Click and
                // btnRegenNames_Click all match rows by this text.
                grdMotorDetails.Rows[row].Cells["Index"].Value = index.ToString();
                // Locked motors show No and editable ones Yes.
                grdMotorDetails.Rows[row].Cells["Lock"].Value = aMotor.Locked ? Resources.No : Resources.Yes;
            }
            // The row carries its motor object; filtering, editing and selecting read it back from
            // here.
            grdMotorDetails.Rows[row].Tag = aMotor;
            grdMotorDetails.Rows[row].ReadOnly = true; // all read-only for cells.
        }

        /// <summary>
        /// Selects the row and makes its first visible cell current, which scrolls the grid to it;
        /// if every column is hidden, only the selection is set.
        /// </summary>
        private void showRow(int rowIndex)
        {
            DataGridViewRow row = grdMotorDetails.Rows[rowIndex];
            row.Selected = true;
            // show the first visible cell
            int j = 0;
            // The loop has an empty body and stops at the first visible cell or at Cells.Count.
            for (; (j < row.Cells.Count && !row.Cells[j].Visible); j++);
            if (j < row.Cells.Count)
            {
                grdMotorDetails.CurrentCell = grdMotorDetails.Rows[rowIndex].Cells[j];
            }
        }

        /// <summary>
        /// Places each visible column's sort button, filter combo and separator over that column
        /// and hides those of hidden columns, then puts the grid under the combo row and above
        /// panel1.
        /// </summary>
        private void resizeButtons()
        {
            // Skipped while columns are changed in bulk and before SearchGrid_Load has built the
            // header controls.
            if (m_guard_column_change == true)
                return;

            // Holds the last column's separator once the loop ends.
            Panel aSep = new Panel();
            grdMotorDetails.Left = 0;
            grdMotorDetails.Width = this.Width;
            // Offset added to each button's Left: 0 for the first visible column and 1 for every
            // later one.
            int left = 0;
            foreach (DataGridViewColumn colNS in grdMotorDetails.Columns)
            {
                string aColName = colNS.Name;
                Button aBtn = mGridButtons[aColName];
                ComboBox aCombo = mGridCombos[aColName];
                aSep = mGridSeps[aColName];
                if (colNS.Visible)
                {
                    // false asks for the whole column rectangle even when it is partly scrolled
                    // out; the grid sits at Left 0 in panel2, so these coordinates also fit the
                    // header controls.
                    Rectangle arect = grdMotorDetails.GetColumnDisplayRectangle(colNS.Index, false);
                    // For a later column whose rectangle has Left 100 and Width 80, the button and
                    // combo go to Left 101 with width 78, and the separator goes to 179 with width
                    // 2.
                    aBtn.Left = arect.Left + left;
                    aBtn.Width = arect.Width - 2;
                    aBtn.Visible = true;
                    aCombo.Left = aBtn.Left;
                    aCombo.Width = aBtn.Width;
                    aCombo.Visible = true;
                    aSep.Left = arect.Right - 1;
                    aSep.Width = 2;
                    aSep.Visible = true;
                    left = 1;
                }
                else
                {
                    aBtn.Visible = false;
                    aCombo.Visible = false;
                    aSep.Visible = false;
                }
            }
            // The last column in the grid's collection never shows a separator, whether or not it
            // is visible.
            aSep.Visible = false; // last one always off.
            // resize and move grid
            grdMotorDetails.Top = mGridTop;
            // Leaves a 5 pixel gap above panel1.
            grdMotorDetails.Height = panel1.Top - mGridTop - 5;
        }

        /// <summary>
        /// Builds combo texts for a band array, with All as item 0. The first band shows only its
        /// max with OrLess, the last only its min with OrMore, and the rest min To max; for bands
        /// 0-5, 5-10 and 10-15 this gives All, 5 OrLess, 5 To 10, 10 OrMore.
        /// </summary>
        private string[] getRanges(MinMax[] ranges)
        {
            string[] sRanges = new string[ranges.Length + 1];
            sRanges[0] = Resources.All;
            for (int i = 0; i < ranges.Length; i++)
            {
                if (i == 0)
                {
                    // first range
                    sRanges[i + 1] = ranges[i].max.ToString() + Resources.OrLess;
                }
                else if (i == ranges.Length - 1)
                {
                    // last range, open at the top as its label says
                    sRanges[i + 1] = ranges[i].min.ToString() + Resources.OrMore;
                    // Changes the caller's array in place, and that is the same array the caller
                    // then stores in the combo's Tag.
                    ranges[i].max = double.PositiveInfinity;
                }
                else
                {
                    sRanges[i + 1] = ranges[i].min.ToString() + Resources.To + ranges[i].max.ToString();
                }
            }
            return sRanges;
        }

        /// <summary>
        /// Stores the chosen filter value in the column's Tag, or null for All, then shows only the
        /// rows whose motor passes every column's filter, so filters on several columns combine.
        /// </summary>
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

            ComboBox aCombo = (ComboBox)sender;
            int index = aCombo.SelectedIndex;
            // The Tag's type decides the filter kind: MinMax bands, manufacturer names or lock
            // flags; index - 1 skips the All item.
            if (aCombo.Tag != null && aCombo.Tag is MinMax[] && index > 0)
            {
                MinMax[] arr = (MinMax[])aCombo.Tag;
                grdMotorDetails.Columns[aCombo.Name].Tag = arr[index - 1];
            }
            else if (aCombo.Tag != null && aCombo.Tag is string[] && index > 0)
            {
                string[] arr = (string[])aCombo.Tag;
                grdMotorDetails.Columns[aCombo.Name].Tag = arr[index - 1];
            }
            else if (aCombo.Tag != null && aCombo.Tag is bool[] && index > 0)
            {
                bool[] arr = (bool[])aCombo.Tag;
                grdMotorDetails.Columns[aCombo.Name].Tag = arr[index - 1];
            }
            else
            {
                // Index 0 (All), index -1 after the items are cleared, or a combo with no Tag
                // removes this column's filter.
                grdMotorDetails.Columns[aCombo.Name].Tag = null;
            }

            // Every row is checked again, not only the rows this combo affects.
            foreach (DataGridViewRow arow in grdMotorDetails.Rows)
            {

                if (arow.Tag != null && arow.Tag is ACMotor)
                {
                    ACMotor aMotor = (ACMotor)arow.Tag;
                    bool b = evalRanges(aMotor);
                    // Only rows whose Tag is an ACMotor are touched; others keep their visibility.
                    arow.Visible = evalRanges(aMotor);
                }
            }
        }
        /// <summary>
        /// Returns true when the motor passes the filter of every column that has a Tag; a null Tag
        /// means that column does not filter.
        /// </summary>
        private bool evalRanges(ACMotor aMotor)
        {
            bool ok = true;
            foreach (DataGridViewColumn acol in grdMotorDetails.Columns)
            {
                if (acol.Tag != null)
                {
                    switch (acol.Name)
                    {
                        case "Manufacturer":
                            {
                                string man = (string)acol.Tag;
                                // This is a substring test, so a chosen name matches any
                                // manufacturer that contains it.
                                if (!aMotor.Manufacturer.Contains(man))
                                    ok = false;
                            }
                            break;
                        case "Freq":
                            {
                                MinMax sel = (MinMax)acol.Tag;
                                // Frequency and PF are tested only for induction and vector
                                // motors; any other motor type passes these two filters.
                                if (aMotor is InductionMotor)
                                {
                                    if (!sel.inRange(((InductionMotor)aMotor).Frequency))
                                        ok = false;
                                }
                                if (aMotor is VectorMotor)
                                {
                                    if (!sel.inRange(((VectorMotor)aMotor).Frequency))
                                        ok = false;
                                }
                            }
                            break;
                        case "PF":
                            {
                                MinMax sel = (MinMax)acol.Tag;
                                if (aMotor is InductionMotor)
                                {
                                    if (!sel.inRange(((InductionMotor)aMotor).PowerFactor))
                                        ok = false;
                                }
                                if (aMotor is VectorMotor)
                                {
                                    if (!sel.inRange(((VectorMotor)aMotor).PowerFactor))
                                        ok = false;
                                }
                            }
                            break;
                        case "Trated":
                            {
                                MinMax sel = (MinMax)acol.Tag;
                                // Trated, Tpeak, Tstall, Tcog, Kt, Ke and Inertia are tested only
                                // for servo motors; other types pass them.
                                if (aMotor is ServoMotor)
                                {
                                    if (!sel.inRange(((ServoMotor)aMotor).Trated))
                                        ok = false;
                                }
                            }
                            break;
                        case "Tpeak":
                            {
                                MinMax sel = (MinMax)acol.Tag;
                                if (aMotor is ServoMotor)
                                {
                                    if (!sel.inRange(((ServoMotor)aMotor).Tpeak))
                                        ok = false;
                                }
                            }
                            break;
                        case "Tstall":
                            {
                                MinMax sel = (MinMax)acol.Tag;
                                if (aMotor is ServoMotor)
                                {
                                    if (!sel.inRange(((ServoMotor)aMotor).Tstall))
                                        ok = false;
                                }
                            }
                            break;
                        case "Tcog":
                            {
                                MinMax sel = (MinMax)acol.Tag;
                                if (aMotor is ServoMotor)
                                {
                                    if (!sel.inRange(((ServoMotor)aMotor).Tcog))
                                        ok = false;
                                }
                            }
                            break;
                        case "Kt":
                            {
                                MinMax sel = (MinMax)acol.Tag;
                                if (aMotor is ServoMotor)
                                {
                                    if (!sel.inRange(((ServoMotor)aMotor).Kt))
                                        ok = false;
                                }
                            }
                            break;
                        case "Ke":
                            {
                                MinMax sel = (MinMax)acol.Tag;
                                if (aMotor is ServoMotor)
                                {
                                    if (!sel.inRange(((ServoMotor)aMotor).Ke))
                                        ok = false;
                                }
                            }
                            break;
                        case "Poles":
                            {
                                MinMax sel = (MinMax)acol.Tag;
                                // These filters read base ACMotor properties, so they apply to
                                // every motor type.
                                if (!sel.inRange(aMotor.Poles))
                                    ok = false;
                            }
                            break;
                        case "MaxSpeed":
                            {
                                MinMax sel = (MinMax)acol.Tag;
                                if (!sel.inRange(aMotor.MaxSpeed))
                                    ok = false;
                            }
                            break;
                        case "ICont":
                            {
                                MinMax sel = (MinMax)acol.Tag;
                                if (!sel.inRange(aMotor.Icont))
                                    ok = false;
                            }
                            break;
                        case "Imax":
                            {
                                MinMax sel = (MinMax)acol.Tag;
                                if (!sel.inRange(aMotor.Ipeak))
                                    ok = false;
                            }
                            break;
                        case "TTC":
                            {
                                MinMax sel = (MinMax)acol.Tag;
                                if (!sel.inRange(aMotor.ThermTimeConst))
                                    ok = false;
                            }
                            break;
                        case "R":
                            {
                                MinMax sel = (MinMax)acol.Tag;
                                if (!sel.inRange(aMotor.StatorResistance))
                                    ok = false;
                            }
                            break;
                        case "L":
                            {
                                MinMax sel = (MinMax)acol.Tag;
                                if (!sel.inRange(aMotor.StatorInductance))
                                    ok = false;
                            }
                            break;
                        case "Inertia":
                            {
                                MinMax sel = (MinMax)acol.Tag;
                                if (aMotor is ServoMotor)
                                {
                                    if (!sel.inRange(((ServoMotor)aMotor).Inertia))
                                        ok = false;
                                }
                            }
                            break;
                        case "Voltage":
                            {
                                MinMax sel = (MinMax)acol.Tag;
                                if (!sel.inRange(aMotor.BaseVolts))
                                    ok = false;
                            }
                            break;
                        case "Speed":
                            {
                                MinMax sel = (MinMax)acol.Tag;
                                if (!sel.inRange(aMotor.BaseSpeed))
                                    ok = false;
                            }
                            break;
                        case "Power":
                            {
                                MinMax sel = (MinMax)acol.Tag;
                                if (!sel.inRange(aMotor.Power))
                                    ok = false;
                            }
                            break;
                        case "Lock":
                            {
                                // The Tag is a single bool taken from the Lock combo's {true,
                                // false} array.
                                bool b = (bool)acol.Tag;
                                if (aMotor.Locked != b)
                                    ok = false;
                            }
                            break;
                        default: // Index, Code, FBDevice, Desc
                            break;
                    }
                }
            }
            return ok;
        }

        //
        // when a button is clicked sort the grid.
        //
        private void button_Click(object sender, EventArgs e)
        {
            // Cycles the clicked column's sort through ascending and descending and back to key
            // list order, updating the arrow image.
            Button aButton = (Button)sender;
            DataGridViewColumn col = grdMotorDetails.Columns[aButton.Name];
            switch (sortDir)
            {
                case SortValues.none:
                    sortDir = SortValues.ascending;
                    aButton.ImageIndex = 1;
                    grdMotorDetails.Sort(col, ListSortDirection.Ascending);
                    break;
                case SortValues.ascending:
                    sortDir = SortValues.descending;
                    aButton.ImageIndex = 2;
                    grdMotorDetails.Sort(col, ListSortDirection.Descending);
                    break;
                case SortValues.descending:
                    sortDir = SortValues.none;
                    aButton.ImageIndex = 0;
                    // The third click sorts on the Index number to bring rows back into key list
                    // order.
                    grdMotorDetails.Sort(Comparer<DataGridViewRow>.Create((a, b) => Convert.ToInt32(a.Cells["Index"].Value).CompareTo(Convert.ToInt32(b.Cells["Index"].Value))));
                    break;
            }
        }

        /// <summary>
        /// Appends man to mManufacturers unless an equal string is already there; the array grows
        /// by one per new name and keeps first-seen order, so [A] given B becomes [A, B].
        /// </summary>
        private void fillManNames(string man)
        {
            bool exists = false;
            int no = this.mManufacturers.Length;
            for (int indx = 0; indx < no; indx++)
            {
                if (this.mManufacturers[indx] == man)
                    exists = true;
            }
            if (exists == false)
            {
                string[] sn = new string[no + 1];
                this.mManufacturers.CopyTo(sn, 0);
                this.mManufacturers = sn;
                this.mManufacturers[no] = man;
            }
        }

        /// <summary>
        /// Both handlers lay out the header again when the grid or a column width changes;
        /// resizeButtons ignores calls while its guard is set.
        /// </summary>
        private void grdMotorDetails_Resize(object sender, EventArgs e)
        {
            resizeButtons();
        }

        private void grdMotorDetails_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            resizeButtons();
        }

        /// <summary>
        /// Enables the buttons for the selected row, with Show for a locked motor, Edit for an
        /// editable one and delete only for editable ones. Selecting a grid row also ends the
        /// current-motor mode set in txtBoxSelectedMotor_Enter.
        /// </summary>
        private void grdMotorDetails_SelectionChanged(object sender, EventArgs e)
        {
            if (m_guard_selection_change == true)
                return;

            // The Index check keeps a row without a numeric Index cell from being used as a key
            // list position.
            if (this.SelectedRow >= 0 && this.IndexAtSelectedRow >= 0)
            {
                this.btnShowMotDetail.Text = mKeyList[this.IndexAtSelectedRow].Locked ? Resources.Show : Resources.Edit;
                this.btnCopyMot.Enabled = true;
                this.btnDelMot.Enabled = mKeyList[this.IndexAtSelectedRow].Locked ? false : true;
                btnShowMotDetail.Enabled = true;
                this.btnSelect.Enabled = true;
                this.txtBoxSelectedMotor.BackColor = SystemColors.ControlLightLight;
                this.txtBoxSelectedMotor.ForeColor = SystemColors.ControlText;
                // From here on the detail button acts on the grid row instead of on the current
                // motor.
                editCurrentMotor = false;
            }
            else
            {
                // With no usable row, delete, copy and select are disabled; the detail button
                // keeps its state.
                btnDelMot.Enabled = false;
                btnCopyMot.Enabled = false;
                btnSelect.Enabled = false;
            }
        }

        //
        // Resizing expressions
        //
        private void aPanel_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDownX = e.X;
        }

        private void aPanel_MouseMove(object sender, MouseEventArgs e)
        {
            movePanel = (Panel)sender;
            this.Invalidate();
        }

        private void aPanel_MouseUp(object sender, MouseEventArgs e)
        {
            Panel panel = (Panel)sender;
            string aName = panel.Name;

            // A drag from X 2 to X 32 widens the column by 30 pixels; a drag to the left gives a
            // negative delta and narrows it.
            int delta = e.X - mouseDownX;
            grdMotorDetails.Columns[aName].Width += delta;

            // Moves the header controls to the new column edges.
            resizeButtons();
        }

        #endregion

        #region button handlers

        /// <summary>
        /// Opens the column chooser; on OK it applies each check box's visibility to its column,
        /// lays out once and saves the visibility to the registry.
        /// </summary>
        private void btnShowHideCols_Click(object sender, EventArgs e)
        {
            ShowHideCols form = new ShowHideCols(grdMotorDetails,MotorType);
            form.ShowDialog(this);
            if (form.DialogResult == DialogResult.OK)
            {
                // The guard keeps the column changes below from each causing a layout.
                m_guard_column_change = true;
                for (int i = 0; i < form.CheckBoxes.Count; i++)
                {
                    int j = form.CheckBoxes[i].ColumnIndex;
                    grdMotorDetails.Columns[j].Visible = form.CheckBoxes[i].Visible;
                }
                m_guard_column_change = false;
                resizeButtons();
                RegistryWrite();
            }
        }

        /// <summary>
        /// Opens the servo detail form either for the current motor, after the selected-motor text
        /// box was entered, or for the selected grid row; other motor types return at once.
        /// </summary>
        private void btnShowMotDetail_Click(object sender, EventArgs e)
        {
            if (MotorType == MotorType.induction)
            {
                return;
            }
            else if (MotorType == MotorType.vector)
            {
                return;
            }
            else if (MotorType == MotorType.servo)
            {
                ServoDetails form_srv = null;
                if (editCurrentMotor == true)
                {
                    if (CurrentMotor != null)
                    {
                        form_srv = new ServoDetails(CurrentMotor,this.Drive);
                    }
                }
                else
                {
                    if (this.SelectedRow >= 0 && this.IndexAtSelectedRow >= 0)
                    {
                        form_srv = new ServoDetails(this.MotorAtSelectedRow,this.Drive);
                    }
                }
                if (form_srv != null)
                {
                    form_srv.SetAsCurrent = false;
                    form_srv.SetAsCurrentEnabled = true;
                    if (form_srv.ShowDialog(this) == DialogResult.OK)
                    {
                        // Only a grid-row edit is saved to the user database; editing the current
                        // motor keeps the changes on that object alone.
                        if (editCurrentMotor == false)
                        {
                            // Writes the row's motor object back under its key; the row's cells
                            // are refreshed only if the write succeeds.
                            bool ok = mUserDB.SetMotorByKey(mKeyList[this.IndexAtSelectedRow].Key, this.MotorAtSelectedRow);
                            if (ok)
                            {
                                fillRow(this.SelectedRow, this.MotorAtSelectedRow, this.IndexAtSelectedRow);
                                // Reselects the refreshed row and scrolls to it.
                                showRow(this.SelectedRow);
                            }

                            if (form_srv.SetAsCurrent)
                            {
                                // The current motor becomes a clone of the row's motor; unlike
                                // select, add and copy, this does not set WriteMotor.
                                CurrentMotor = (ACMotor)this.MotorAtSelectedRow.Clone();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates an empty motor of the current type and lets the user fill it in the detail form;
        /// on OK the motor is added to the user database, the key list and the grid.
        /// </summary>
        private void btnAddMot_Click(object sender, EventArgs e)
        {
            ACMotor aMotor = ACMotor.Create(this.MotorType);            
            bool OK = false;

            ServoDetails form_srv = new ServoDetails(aMotor,this.Drive);
            form_srv.SetAsCurrent = true; // default true.
            // The set-as-current option is enabled because its default is true.
            form_srv.SetAsCurrentEnabled = form_srv.SetAsCurrent;
            if (form_srv.ShowDialog(this) == DialogResult.OK)
            {
                OK = true;
            }
            if (OK)
            {
                uint key = 0;
                // AddMotor returns the new key through key; if it reports failure, nothing else
                // changes.
                bool ok = mUserDB.AddMotor(aMotor, ref key);
                if (ok)
                {
                    // New entries are unlocked and go at the end of the key list.
                    mKeyList.Add(new LockAndKey(false, key));
                    // With 40 entries before the add, the new motor's Index is 40.
                    int index = mKeyList.Count - 1;
                    fillManNames(aMotor.Manufacturer);
                    // Called after fillManNames so the combo sees the new array; this also resets
                    // the manufacturer filter to All.
                    updateManuCombo();
                    int row = grdMotorDetails.Rows.Add();
                    fillRow(row, aMotor, index);
                    showRow(row);
                    if (form_srv.SetAsCurrent)
                    {
                        // Makes a clone the current motor and queues it for the drive on the next
                        // commit.
                        CurrentMotor = (ACMotor)aMotor.Clone();
                        WriteMotor = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as btnAddMot_Click, but the new motor starts as a copy of the selected row's
        /// motor, or of the current motor when no row is selected; with neither, nothing happens.
        /// </summary>
        private void btnCopyMot_Click(object sender, EventArgs e)
        {
            ACMotor aMotor = ACMotor.Create(this.MotorType);            
            
            bool OK = false;
            if (this.SelectedRow >= 0 && this.IndexAtSelectedRow >= 0)
            {
                aMotor.Copy(this.MotorAtSelectedRow);
            }
            else if (this.CurrentMotor != null)
            {
                aMotor.Copy(this.CurrentMotor);
            }
            else
            {
                return;
            }
            // The copy is an unlocked user database entry even when its source was locked.
            aMotor.Locked = false;

            ServoDetails form_srv = new ServoDetails(aMotor,this.Drive);
            form_srv.SetAsCurrent = true; // default true.
            form_srv.SetAsCurrentEnabled = form_srv.SetAsCurrent;
            if (form_srv.ShowDialog(this) == DialogResult.OK)
            {
                OK = true;
            }
            if (OK)
            {
                uint key = 0;
                bool ok = mUserDB.AddMotor(aMotor, ref key);
                if (ok)
                {
                    mKeyList.Add(new LockAndKey(false, key));
                    int index = mKeyList.Count - 1;
                    fillManNames(aMotor.Manufacturer);
                    updateManuCombo();
                    int row = grdMotorDetails.Rows.Add();
                    fillRow(row, aMotor, index);
                    showRow(row);
                    if (form_srv.SetAsCurrent)
                    {
                        CurrentMotor = (ACMotor)aMotor.Clone();
                        WriteMotor = true;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the selected unlocked motor from the user database, flags its key entry Deleted
        /// and removes its grid row.
        /// </summary>
        private void btnDelMot_Click(object sender, EventArgs e)
        {
            Trace.Assert(SelectedRow >= 0, "bad selected row");
            if (this.SelectedRow >= 0 && this.IndexAtSelectedRow >= 0)
            {
                Trace.Assert(mKeyList[IndexAtSelectedRow].Locked == false, "bad lock state on row");
                if (mKeyList[this.IndexAtSelectedRow].Locked == false)
                {
                    bool ok = mUserDB.RemoveMotorByKey(mKeyList[this.IndexAtSelectedRow].Key);
                    if (ok)
                    {
                        // The entry is flagged, not removed, so the Index values in the other rows
                        // still point at their own entries.
                        mKeyList[this.IndexAtSelectedRow].Deleted = true;
                        for( int i=0; i<grdMotorDetails.Rows.Count;i++)
                        {
                            // The row is found by its Index text because sorting may have moved
                            // it; IndexAtSelectedRow is read again on each pass, which works
                            // because the selected row stays in place until it is removed.
                            if((string)grdMotorDetails.Rows[i].Cells["Index"].Value == this.IndexAtSelectedRow.ToString() )
                            {
                                grdMotorDetails.Rows.RemoveAt(i);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Also handles a double-click on the grid. Makes a clone of the selected motor current and
        /// checks WriteMotor so that Commit writes it to the drive.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (this.SelectedRow >= 0 && this.IndexAtSelectedRow >= 0)
            {
                CurrentMotor = (ACMotor)this.MotorAtSelectedRow.Clone();
                this.WriteMotor = true;
            }
        }

        /// <summary>
        /// Sets each listed motor's Description to its ToString text, writes it back to its own
        /// reader and refreshes its grid row.
        /// </summary>
        private void btnRegenNames_Click(object sender, EventArgs e)
        {
            // Locked is cleared on both readers before their SetMotorByKey calls and is left
            // cleared.
            mMainDB.Locked = false;
            mUserDB.Locked = false;
            for (int i = 0; i < NoOfMotors; i++)
            {
                if (mKeyList[i].Deleted == false)
                {
                    // get the locked or settable database.
                    ACMotor aMotor = null;
                    if (mKeyList[i].Locked)
                    {
                        aMotor = mMainDB.GetMotorByKey(mKeyList[i].Key);
                        aMotor.Description = aMotor.ToString();
                        mMainDB.SetMotorByKey(mKeyList[i].Key, aMotor);
                    }
                    else
                    {
                        aMotor = mUserDB.GetMotorByKey(mKeyList[i].Key);
                        aMotor.Description = aMotor.ToString();
                        mUserDB.SetMotorByKey(mKeyList[i].Key, aMotor);
                    }
                    // Puts the key entry's Locked flag on the fetched object before fillRow shows
                    // it.
                    aMotor.Locked = mKeyList[i].Locked;
                    // update the collection of manufacturers
                    fillManNames(aMotor.Manufacturer);
                    // The grid may be sorted, so the row is found by its Index cell text.
                    foreach (DataGridViewRow row in grdMotorDetails.Rows)
                    {
                        if ((string)row.Cells["Index"].Value == i.ToString())
                        {
                            fillRow(row.Index, aMotor, i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Entering the read-only current-motor box switches the control into current-motor mode:
        /// the box is highlighted, and the detail and copy buttons act on CurrentMotor.
        /// </summary>
        private void txtBoxSelectedMotor_Enter(object sender, EventArgs e)
        {
            txtBoxSelectedMotor.BackColor = SystemColors.Highlight;
            txtBoxSelectedMotor.ForeColor = SystemColors.HighlightText;

            // some tricks for control highlight, but keep the selectedcell looking right.
            this.grdMotorDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // Changing SelectionMode clears the grid's selection, so switching to CellSelect and
            // straight back leaves the grid in row mode with no row highlighted while the box is.
            this.grdMotorDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;

            // Set after the mode switch, so whatever the selection handler did during it is
            // overridden here.
            btnCopyMot.Enabled = this.CurrentMotor != null ? true : false; ;
            editCurrentMotor = true;
            btnShowMotDetail.Enabled = true;
        }

        private void txtBoxSelectedMotor_Leave(object sender, EventArgs e)
        {
        }
        #endregion

        #region IQSPage, ICTSoftTool, IQSEvents

        public IQSManager QSManager
        {
            set { this.mQSM = value; }
        }
        Image IQSPage.ExplorerImage
        {
            get
            {
                return Resources._32_motor;
            }
        }

        public bool IsWizard
        {
            get { return false; }
        }

        public List<QSSubPage> SubPageList
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public bool ShowSubPage(int PageNumber)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int PageNumber
        {
            get
            {
                return this.mPageNumber;
            }
            set
            {
                this.mPageNumber = value;
            }
        }

        bool IQSPage.CanChangePage(bool back)
        {
            return true;
        }

        /// <summary>
        /// Must be called before the control loads: it stores the application and drive, opens both
        /// motor readers, builds mKeyList and loads the current motor, all of which SearchGrid_Load
        /// uses.
        /// </summary>
        public void Initialise(ICTSoftApplication app, ICTSoftDrive drive)
        {
            mApp = app;
            mDrive = drive;
            Initialise();
        }

        public bool SupportsDrive(DriveTypes dt)
        {
            return true;
        }

        /// <summary>
        /// Fixed text whose setter ignores its value; it is also part of the registry path and the
        /// title of every message box here.
        /// </summary>
        public string Caption
        {
            get
            {
                return Resources.MotorDatabase;
            }
            set
            {

            }
        }

        public string Subtitle
        {
            get
            {
                return Resources.MotorGrid_Subtitle;
            }
            set
            {

            }
        }

        public System.Drawing.Image BannerImage
        {
            get
            {
                return Resources._32_motor;
            }
        }

        public UserControl Control
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Hooks the form's OK to Commit and its help to the motorgridhelp topic; the
        /// CancelEventArgs of OK is left untouched.
        /// </summary>
        public IToolForm ToolForm
        {
            set
            {
                this.mToolForm = value;
                this.mToolForm.Resizeable = true;
                this.mToolForm.OKEnabled = true;
                this.mToolForm.OnOK += delegate(object sender, CancelEventArgs e)
                {
                    Commit();
                };
                this.mToolForm.OnHelp += delegate(object sender, EventArgs e)
                {
                    mApp.ShowHelp("motorgridhelp");
                };
            }
        }

        /// <summary>
        /// Clears WriteMotor each time the tool is shown, so a motor reaches the drive only after a
        /// new select, add or copy.
        /// </summary>
        void IQSEvents.ToolShown()
        {
            this.WriteMotor = false;
            if (this.mQSM != null)
            {
                this.mQSM.HelpVisible = true;
                this.mQSM.HelpEnabled = true;
            }
        }

        void IQSEvents.ToolHidden()
        {
        }

        bool IQSEvents.ValidatePage(bool Final)
        {
            return PerformValidate(Final);
        }

        /// <summary>
        /// Commit reports true even when saving or writing failed, after it has shown the error.
        /// </summary>
        bool IQSEvents.CommitData(bool Final)
        {
            return Commit();
        }

        void IQSEvents.WizardClosing()
        {
        }

        bool IQSEvents.Help()
        {
            this.mApp.ShowHelp("motorgridhelp");
            return true;
        }

        /// <summary>
        /// Leaves int_value unchanged when the key is null or has no such value; a stored value
        /// that is not an int makes the cast throw.
        /// </summary>
        private void GetInt(Microsoft.Win32.RegistryKey key, string name, ref int int_value)
        {
            if (key != null)
            {
                object value = key.GetValue(name);
                if (value != null)
                {
                    int_value = (int)value;
                }
            }
        }

        /// <summary>
        /// Stores the value as an int, which the registry keeps as a DWORD that GetInt can cast
        /// back.
        /// </summary>
        private void SetInt(Microsoft.Win32.RegistryKey key, string name, int int_value)
        {
            if (key != null)
            {
                object value = (object)int_value;
                key.SetValue(name, value);
            }
        }

        /// <summary>
        /// Applies saved column visibility: 0 hides a column, 1 shows it, and a missing value
        /// leaves the designer's setting. Any exception ends the loop quietly and leaves the
        /// remaining columns unchanged.
        /// </summary>
        void RegistryRead()
        {

            // read the current display settings
            Microsoft.Win32.RegistryKey node = Registry.CurrentUser;
            Microsoft.Win32.RegistryKey sub = null;
            try
            {

                // The key nests company name, application name, Caption and motor type under the
                // current user, so each motor type keeps its own column settings.
                string key = "Software\\" + App.CompanyName + "\\" + App.Name + "\\" + Caption + "\\" + this.MotorType.ToString();
                sub = node.OpenSubKey(key);

                foreach (DataGridViewColumn col in this.grdMotorDetails.Columns)
                {
                    // -1 marks the value as not found.
                    int ss_value = -1;
                    GetInt(sub, col.Name, ref ss_value);
                    if (ss_value == 0)
                    {
                        col.Visible = false;
                    }
                    else if (ss_value == 1)
                    {
                        col.Visible = true;
                    }
                }
            }
            catch { };
            // The key is closed whether or not the read threw.
            if (sub != null)
            {
                sub.Close();
            }
        }

        /// <summary>
        /// Saves 1 or 0 for every column, creating the subkey if it is missing; errors are ignored.
        /// </summary>
        void RegistryWrite()
        {

            // write the current display settings
            Microsoft.Win32.RegistryKey node = Registry.CurrentUser;
            Microsoft.Win32.RegistryKey sub = null;
            try
            {

                string key = "Software\\" + App.CompanyName + "\\" + App.Name + "\\" + Caption + "\\" + this.MotorType.ToString();
                sub = node.CreateSubKey(key);

                foreach (DataGridViewColumn col in this.grdMotorDetails.Columns)
                {
                    SetInt(sub, col.Name, col.Visible == true ? 1 : 0);
                }
            }
            catch { };
            if (sub != null)
            {
                sub.Close();
            }

        }

        bool PerformValidate(bool Final)
        {
            return true;
        }

        string NullToString(string str, string default_str)
        {
            string result = default_str;
            if (str != null)
            {
                result = str;
            }
            return result;
        }

        /// <summary>
        /// Opens the main and user readers, builds mKeyList and loads the current motor; each step
        /// shows its own exception in a message box, and the next step still runs.
        /// </summary>
        void Initialise()
        {
            try
            {
                this.mMainDB = new MotorDBReader(this,this.App.Path + @"MotorDB2.xml", true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            try
            {
                this.mUserDB = new MotorDBReader(this,this.App.GlobalAppDataPath + @"UserDB.xml", false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            try
            {
                // Main keys come first, so user motors get positions after all main motors;
                // populateMotorGrid uses each entry's Locked flag to pick the reader. If either
                // reader failed to open, this step throws and is reported.
                mKeyList = mMainDB.getTypeKeys(this.MotorType);
                mKeyList.AddRange(mUserDB.getTypeKeys(this.MotorType));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            try
            {
                // Needs mDrive, since it reads the drive file name and may read drive parameters.
                loadCurrentMotor();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Saves both databases, saves the current motor beside the drive file and, if queued,
        /// writes it to the drive, in that order; an exception skips the remaining steps. A
        /// LocalException with an overrange result is shown with the OverrangeError text.
        /// </summary>
        bool Commit()
        {
            try
            {
                this.mUserDB.Save();
                this.mMainDB.Save();

                saveCurrentMotor();
                writeCurrentMotorToDrive();
            }
            catch (LocalException e)
            {
                if (e.ParameterResult == ParamResult.OverrangeError)
                {
                    MessageBox.Show(Resources.OverrangeError, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(e.Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Returns true in every case; failures are only shown to the user.
            return true;
        }

        /// <summary>
        /// While WriteMotor is checked, writes the current motor's values to drive parameters, each
        /// clamped to a limit taken from the drive. It collects any problem texts into one message
        /// and records the motor's code and description as drive properties.
        /// </summary>
        void writeCurrentMotorToDrive()
        {
            if (this.WriteMotor == true)
            {
                string error = "";
                // Cleared before writing, so a second Commit writes nothing unless a motor is
                // queued again.
                this.WriteMotor = false;


                if (this.CurrentMotor != null)
                {
                    // pdata and pinfo are reused below, with Menu and Parameter set before each
                    // later read or write.
                    ParameterData pdata = new ParameterData(11, 32);
                    ParameterInfo pinfo = new ParameterInfo(5, 8);

                    // current - limit max
                    if (((ServoMotor)this.CurrentMotor).Icont > 0)
                    {
                        // The value read here is the upper limit for Icont. The motor value is
                        // written only if it is strictly below that limit; otherwise the limit
                        // itself is written and LimitToMaxCurrent is reported. With a limit of 10,
                        // Icont 8 writes 8, while Icont 10 or 12 writes 10 with the message.
                        if (mDrive.ReadParameter(ref pdata) == ParamResult.OK)
                        {
                            double maxI = pdata.Value;
                            if (((ServoMotor)this.CurrentMotor).Icont < maxI)
                            {
                                maxI = ((ServoMotor)this.CurrentMotor).Icont;
                            }
                            else
                            {
                                error += Resources.LimitToMaxCurrent + "\n";
                            }
                            pdata.Menu = 5;
                            pdata.Parameter = 7;
                            pdata.Value = maxI;
                            if (mDrive.WriteParameter(ref pdata) != ParamResult.OK)
                            {
                                error += Resources.CurrentNotWritable + "\n";
                            }
                        }
                        else
                        {
                            error += Resources.NoMaxCurrent + "\n";
                        }
                    }
                    else
                    {
                        error += Resources.NoMotorCurrent + "\n";
                    }
                    // speed - limit max
                    if (((ServoMotor)this.CurrentMotor).BaseSpeed > 0)
                    {
                        // The limit for BaseSpeed is the MaxValue of the parameter that pinfo was
                        // built with, applied with the same strict test.
                        if (mDrive.GetParameterInfo(ref pinfo) == ParamResult.OK)
                        {
                            double maxN = pinfo.MaxValue;
                            if (((ServoMotor)this.CurrentMotor).BaseSpeed < maxN)
                            {
                                maxN = ((ServoMotor)this.CurrentMotor).BaseSpeed;
                            }
                            else
                            {
                                error += Resources.LimitToMaxSpeed + "\n";
                            }
                            pdata.Menu = 5;
                            pdata.Parameter = 8;
                            pdata.Value = maxN;
                            if (mDrive.WriteParameter(ref pdata) != ParamResult.OK)
                            {
                                error += Resources.SpeedNotWritable + "\n";
                            }
                        }
                        else
                        {
                            error += Resources.NoMaxSpeed + "\n";
                        }
                    }
                    else
                    {
                        error += Resources.NoMotorSpeed + "\n";
                    }
                    // volts - limit max
                    if (((ServoMotor)this.CurrentMotor).BaseVolts > 0)
                    {
                        int volts = 0;
                        // A drive voltage of 200 gives a limit of 240, 400 gives 480, and any
                        // other value is used as it is.
                        switch (mDrive.Voltage)
                        {
                            case 200:
                                volts = 240;
                                break;
                            case 400:
                                volts = 480;
                                break;
                            default:
                                volts = mDrive.Voltage;
                                break;
                        }
                        // On a 400 drive, a motor BaseVolts of 460 writes 460, while 600 writes
                        // 480 and reports LimitToMaxVolts.
                        if (((ServoMotor)this.CurrentMotor).BaseVolts < volts)
                        {
                            volts = ((ServoMotor)this.CurrentMotor).BaseVolts;
                        }
                        else
                        {
                            error += Resources.LimitToMaxVolts + "\n";
                        }

                        pdata.Menu = 5;
                        pdata.Parameter = 9;
                        pdata.Value = volts;
                        if (mDrive.WriteParameter(ref pdata) != ParamResult.OK)
                        {
                            error += Resources.VoltsNotWritable + "\n";
                        }
                    }
                    else
                    {
                        error += Resources.NoMotorVolts + "\n";
                    }

                    // poles   (dbase stores actual poles, drive actual poles/2)
                    if (((ServoMotor)this.CurrentMotor).Poles > 0)
                    {
                        pinfo.Menu = 5;
                        pinfo.Parameter = 11;
                        if (mDrive.GetParameterInfo(ref pinfo) == ParamResult.OK)
                        {
                            // MaxValue is truncated to an int before the pole comparison.
                            int max_poles = (int)pinfo.MaxValue;
                            // The drive holds half the pole count, with integer division: 8 poles
                            // writes 4, and 7 poles writes 3. Nothing is written when half the
                            // poles exceeds the drive maximum, and TooManyPoles is reported.
                            if (((ServoMotor)this.CurrentMotor).Poles / 2 <= max_poles)
                            {
                                max_poles = ((ServoMotor)this.CurrentMotor).Poles / 2;
                                pdata.Menu = 5;
                                pdata.Parameter = 11;
                                pdata.Value = max_poles;
                                if (mDrive.WriteParameter(ref pdata) != ParamResult.OK)
                                {
                                    error += Resources.PolesNotWritable + "\n";
                                }
                            }
                            else
                            {
                                error += Resources.TooManyPoles + "\n";
                            }
                        }
                        else
                        {
                            error += Resources.TooManyPoles + "\n";
                        }
                    }
                    else
                    {
                        error += Resources.NoMotorPoles + "\n";
                    }
                    // Kt - limit max
                    if (((ServoMotor)this.CurrentMotor).Kt > 0)
                    {
                        // Kt here and Ke below follow the same clamp as the current, with the
                        // limit taken from each parameter's MaxValue.
                        pinfo.Menu = 5;
                        pinfo.Parameter = 32;
                        if (mDrive.GetParameterInfo(ref pinfo) == ParamResult.OK)
                        {
                            double max_kt = pinfo.MaxValue;
                            if (((ServoMotor)this.CurrentMotor).Kt < max_kt)
                            {
                                max_kt = ((ServoMotor)this.CurrentMotor).Kt;
                            }
                            else
                            {
                                error += Resources.LimitToMaxKt + "\n";
                            }

                            pdata.Menu = 5;
                            pdata.Parameter = 32;
                            pdata.Value = max_kt;
                            if (mDrive.WriteParameter(ref pdata) != ParamResult.OK)
                            {
                                error += Resources.KtNotWritable + "\n";
                            }
                        }
                        else
                        {
                            error += Resources.NoMaxKt + "\n";
                        }
                    }
                    else
                    {
                        error += Resources.NoMotorKt + "\n";
                    }
                    // Ke - limit max
                    if (((ServoMotor)this.CurrentMotor).Ke > 0)
                    {
                        pinfo.Menu = 5;
                        pinfo.Parameter = 33;
                        if (mDrive.GetParameterInfo(ref pinfo) == ParamResult.OK)
                        {
                            double max_ke = pinfo.MaxValue;
                            if (((ServoMotor)this.CurrentMotor).Ke < max_ke)
                            {
                                max_ke = ((ServoMotor)this.CurrentMotor).Ke;
                            }
                            else
                            {
                                error += Resources.LimitToMaxKe + "\n";
                            }

                            pdata.Menu = 5;
                            pdata.Parameter = 33;
                            pdata.Value = max_ke;
                            if (mDrive.WriteParameter(ref pdata) != ParamResult.OK)
                            {
                                error += Resources.KeNotWritable + "\n";
                            }
                        }
                        else
                        {
                            error += Resources.NoMaxKe + "\n";
                        }
                    }
                    else
                    {
                        error += Resources.NoMotorKe + "\n";
                    }
                    // inertia - limit max   dbase (kg cm^2) drive (kg cm^2/10000)
                    if (((ServoMotor)this.CurrentMotor).Inertia > 0)
                    {
                        pinfo.Menu = 3;
                        pinfo.Parameter = 18;
                        if (mDrive.GetParameterInfo(ref pinfo) == ParamResult.OK)
                        {
                            // The drive limit is scaled by 10000 into database units so it can be
                            // compared with the motor's Inertia.
                            double max_inert = pinfo.MaxValue * 10000;
                            if (((ServoMotor)this.CurrentMotor).Inertia < max_inert)
                            {
                                max_inert = ((ServoMotor)this.CurrentMotor).Inertia;
                            }
                            else
                            {
                                error += Resources.LimitToMaxInertia + "\n";
                            }

                            pdata.Menu = 3;
                            pdata.Parameter = 18;
                            // Converted back to drive units and rounded to 5 decimals: Inertia
                            // 1.23456 becomes 0.000123456 and is written as 0.00012.
                            pdata.Value = Math.Round(max_inert / 10000, 5, MidpointRounding.AwayFromZero);
                            if (mDrive.WriteParameter(ref pdata) != ParamResult.OK)
                            {
                                error += Resources.InertiaNotWritable + "\n";
                            }
                        }
                        else
                        {
                            error += Resources.NoMaxInertia + "\n";
                        }
                    }
                    else
                    {
                        error += Resources.NoMotorInertia + "\n";
                    }

                    // These properties are set even when some parameters failed, and the collected
                    // problems are shown once afterwards.
                    Drive.SetPropertyValue("MotorDB.MotorSelected","true",false);
                    Drive.SetPropertyValue("MotorDB.Code",this.CurrentMotor.Code,false);
                    Drive.SetPropertyValue("MotorDB.Description",this.CurrentMotor.Description,false);

                    if (error != "")
                    {
                        MessageBox.Show(error, Caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    // With no current motor, the drive is only marked as having no database motor
                    // selected.
                    Drive.SetPropertyValue("MotorDB.MotorSelected", "false", false);
                }
            }
        }

        /// <summary>
        /// Serializes the current motor to a file named after MotorType in the drive file's folder,
        /// after copying any existing file to a .bak beside it. Any failure closes the writer and
        /// is rethrown as a LocalException with SaveCurrentError for Commit to report.
        /// </summary>
        void saveCurrentMotor()
        {
            if (this.CurrentMotor != null)
            {
                StreamWriter sw = null;
                try
                {
                    string infile = Path.GetDirectoryName(Drive.Filename) + Path.DirectorySeparatorChar + this.MotorType.ToString() + ".xml";
                    if (File.Exists(infile))
                    {
                        // For servo.xml the backup is servo.bak in the same folder, overwritten
                        // each time.
                        string backupfile = Path.GetDirectoryName(infile) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(infile) + ".bak";
                        File.Copy(infile, backupfile,true);
                        File.Delete(infile);
                    }
                    // Code page 1252 matches the encoding loadCurrentMotor reads with.
                    sw = new StreamWriter(infile, false, System.Text.Encoding.GetEncoding(1252));

                    this.CurrentMotor.Serialize(sw, false);
                    sw.Close();
                }
                catch (Exception e)
                {
                    if (sw != null)
                        sw.Close();
                    throw new LocalException(Resources.SaveCurrentError, EventLogEntryType.Error, e);
                }
            }
        }

        /// <summary>
        /// Sets CurrentMotor from the saved file named after MotorType beside the drive file; if
        /// that file is absent or cannot be read, it builds a motor from the drive's present
        /// parameter values instead.
        /// </summary>
        void loadCurrentMotor()
        {
            CurrentMotor = null;
            string infile = Path.GetDirectoryName(Drive.Filename) + Path.DirectorySeparatorChar + this.MotorType.ToString() + ".xml";
            if (File.Exists(infile))
            {
                StreamReader sr = null;
                try
                {
                    sr = new StreamReader(infile,System.Text.Encoding.GetEncoding(1252));

                    ACMotor loaded = ACMotor.Create(this.MotorType);
                    loaded.Deserialize(sr);
                    CurrentMotor = loaded;
                    sr.Close();
                }
                catch
                {
                    if (sr != null)
                        sr.Close();
                    // Any read or parse error falls through to the drive fallback below.
                    CurrentMotor = null;
                }
            }
            if (CurrentMotor == null)
            {
                // try to load drive settings:

                ACMotor aMotor = ACMotor.Create(this.MotorType);                
                // One ParameterData is reused; only Parameter changes for the next reads, until
                // Menu also changes for the last two.
                ParameterData data = new ParameterData(5, 7);

                if (mDrive.ReadParameter(ref data) == ParamResult.OK)
                {
                    this.m_Icont = data.Value;
                }

                data.Parameter = 8;
                if (mDrive.ReadParameter(ref data) == ParamResult.OK)
                {
                    this.m_BaseSpeed = (int)data.Value;
                }

                data.Parameter = 9;
                if (mDrive.ReadParameter(ref data) == ParamResult.OK)
                {
                    this.m_BaseVolts = (int)data.Value;
                }

                data.Parameter = 11;
                if (mDrive.ReadParameter(ref data) == ParamResult.OK)
                {
                    // The drive holds half the pole count, so a value of 4 gives 8 poles, and 0 is
                    // taken as 6 poles.
                    if (data.Value == 0)
                    {
                        this.m_Poles = 6;
                    }
                    else
                    {
                        this.m_Poles = (int)data.Value * 2;
                    }
                }

                data.Parameter = 32;
                if (mDrive.ReadParameter(ref data) == ParamResult.OK)
                {
                    this.m_Kt = data.Value;
                }

                data.Parameter = 33;
                if (mDrive.ReadParameter(ref data) == ParamResult.OK)
                {
                    this.m_Ke = data.Value;
                }

                data.Menu = 3;
                data.Parameter = 18;
                if (mDrive.ReadParameter(ref data) == ParamResult.OK)
                {
                    // Scaled by 10000 into database units, so 0.00012 becomes 1.2.
                    this.m_Inertia = data.Value * 10000;
                }

                data.Menu = 4;
                data.Parameter = 15;
                if (mDrive.ReadParameter(ref data) == ParamResult.OK)
                {
                    this.m_TTC = data.Value;
                }

                switch (this.MotorType)
                {
                    // For servo motors every value read is copied in, the code marks the motor as
                    // created from the drive, the manufacturer is Unknown, and the description is
                    // made from ToString after all values are set.
                    case MotorGrid.MotorType.servo:
                        ((ServoMotor)aMotor).Code = Resources.CreatedFromDrv;
                        ((ServoMotor)aMotor).Icont = this.m_Icont;
                        ((ServoMotor)aMotor).BaseSpeed = this.m_BaseSpeed;
                        ((ServoMotor)aMotor).BaseVolts = this.m_BaseVolts;
                        ((ServoMotor)aMotor).Poles = this.m_Poles;
                        ((ServoMotor)aMotor).Ke = this.m_Ke;
                        ((ServoMotor)aMotor).Kt = this.m_Kt;
                        ((ServoMotor)aMotor).Inertia = this.m_Inertia;
                        ((ServoMotor)aMotor).ThermTimeConst = this.m_TTC;
                        ((ServoMotor)aMotor).Description = ((ServoMotor)aMotor).ToString();
                        ((ServoMotor)aMotor).Manufacturer = Resources.Unknown;
                        break;
                    // Other motor types take only the base values plus m_motor_code and
                    // m_motor_description.
                    default: 
                        aMotor.Code = this.m_motor_code;
                        aMotor.Description = this.m_motor_description;
                        aMotor.Icont = this.m_Icont;
                        aMotor.BaseSpeed = this.m_BaseSpeed;
                        aMotor.BaseVolts = this.m_BaseVolts;
                        aMotor.Poles = this.m_Poles;
                        break;
                }

                // Goes through the setter, so the text box and the write check box reflect the
                // motor built from the drive.
                CurrentMotor = aMotor;

            }
        }
        #endregion

        /// <summary>
        /// Shows DBInfo3 while a write is queued and DBInfo2 otherwise.
        /// </summary>
        private void chkWrite_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkWrite.Checked == true)
            {
                this.txtInfoText.Text = Resources.DBInfo3;
            }
            else
            {
                this.txtInfoText.Text = Resources.DBInfo2;
            }

        }
    }


}
