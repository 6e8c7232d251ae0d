/*
 * Checks the ServoDetails dialog opened from the motor grid: a main-library motor is only shown, a
 * user motor is edited, and motors are added, copied and deleted. It covers loading from the
 * drive, required-field checks, derived volts and current, and clamping to drive limits. The last
 * tests press OK on the tool form and check the parameters written to the drive, the host
 * properties printed on the console, servo.xml with its backup, and the messages for each limit.
 * Dialogs.Answer runs the page action and handles the dialog it opens in a callback, returning any
 * message texts shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CTSoftInterop;
using MotorGrid;
using Xunit;

namespace Tests
{
    public class ServoDetailsTests
    {
        /// <summary>
        /// Returned unstarted so that tests can change files before Start.
        /// </summary>
        static MotorPage Libraries()
        {
            MotorPage page = new MotorPage();
            MotorPage.WriteLibrary(page.MainLibrary, MotorPage.Servo("A-1", "Alder", 5, 1.1));
            MotorPage.WriteLibrary(page.UserLibrary, MotorPage.Servo("U-1", "Alder", 2, 0.5));
            return page;
        }

        /// <summary>
        /// Fills every field that the OK checks require, with even poles, so OK can close the
        /// dialog.
        /// </summary>
        static void FillNewMotor(ServoDetails dialog)
        {
            Dialogs.Type(dialog, "txtMotCode", "NEW-1");
            Dialogs.Type(dialog, "txtMotManu", "Oak");
            Dialogs.Type(dialog, "spnKe", 50);
            Dialogs.Type(dialog, "spnBaseSpeed", 3000);
            Dialogs.Type(dialog, "spnBaseVolts", 400);
            Dialogs.Type(dialog, "spnPoles", 8);
            Dialogs.Type(dialog, "spnIrated", 2);
            Dialogs.Type(dialog, "spnKt", 0.9);
        }

        [Fact]
        public void ALockedMotorIsOnlyShownAndAUserMotorIsEdited()
        {
            using (MotorPage page = Libraries().Start())
            {
                page.SelectRow("A-1");
                Dialogs.Answer<ServoDetails>(() => page.Click("btnShowMotDetail"), dialog =>
                {
                    // A main-library motor opens read-only: OK is hidden and Cancel reads "Close".
                    Assert.False(Dialogs.Control<Button>(dialog, "btnOK").Visible);
                    Assert.Equal("Close", Dialogs.Control<Button>(dialog, "btnCancel").Text);
                    Assert.True(Dialogs.Control<TextBox>(dialog, "txtMotCode").ReadOnly);
                    Dialogs.Click(dialog, "btnCancel");
                });

                page.SelectRow("U-1");
                Dialogs.Answer<ServoDetails>(() => page.Click("btnShowMotDetail"), dialog =>
                {
                    Dialogs.Type(dialog, "spnRatedTorque", 2.5);
                    // Ticking this box makes the edited motor current, as the last assertion
                    // shows.
                    Dialogs.Control<CheckBox>(dialog, "m_selected_checkBox").Checked = true;
                    // Enter presses OK while the code is still being edited.
                    TextBox code = Dialogs.Control<TextBox>(dialog, "txtMotCode");
                    code.Focus();
                    code.Text = "U-2";
                    ((IButtonControl)dialog.AcceptButton).PerformClick();
                });
                Assert.Equal("U-2", page.Grid.Rows[1].Cells["Code"].Value);
                Assert.Equal("2.5", page.Grid.Rows[1].Cells["Trated"].Value);
                MotorDBReader user = page.Get<MotorDBReader>("mUserDB");
                // The user library holds one motor, so key 0 is the edited one, saved with the new
                // torque.
                Assert.Equal(2.5, ((ServoMotor)user.GetMotorByKey(user.getAllKeys()[0].Key)).Trated);
                Assert.Equal(2.5, ((ServoMotor)page.CurrentMotor).Trated);
            }
        }

        [Fact]
        public void AnAddedMotorIsListedKeptAndMadeCurrent()
        {
            using (MotorPage page = Libraries().Start())
            {
                Dialogs.Answer<ServoDetails>(() => page.Click("btnAddMot"), dialog =>
                {
                    FillNewMotor(dialog);
                    Dialogs.Click(dialog, "btnOK");
                });
                // The new motor is appended after the listed rows, made current and ticked for
                // writing.
                Assert.Equal(new[] { "A-1", "U-1", "NEW-1" }, page.VisibleCodes());
                Assert.Equal("NEW-1", page.CurrentMotor.Code);
                Assert.True(page.Page.WriteMotor);
                // Messages answers any box that the form's OK raises, and OK saves the user
                // library to its file.
                Dialogs.Messages(() => page.Form.ButtonOK.PerformClick());
                Assert.Contains("NEW-1", File.ReadAllText(page.UserLibrary));
            }
        }

        [Fact]
        public void CopyMakesAUserMotorFromTheRowOrFromTheCurrentMotor()
        {
            using (MotorPage page = Libraries().Start())
            {
                page.SelectRow("A-1");
                Dialogs.Answer<ServoDetails>(() => page.Click("btnCopyMot"), dialog =>
                {
                    // A copy starts with the row's values, including its code.
                    Assert.Equal("A-1", Dialogs.Control<TextBox>(dialog, "txtMotCode").Text);
                    Dialogs.Type(dialog, "txtMotCode", "A-2");
                    Dialogs.Click(dialog, "btnOK");
                });
                Assert.Equal(new[] { "A-1", "U-1", "A-2" }, page.VisibleCodes());
                // The copy goes to the user library (Lock "Yes") and, made current, keeps A-1's 5
                // Nm.
                Assert.Equal("Yes", page.Grid.Rows[2].Cells["Lock"].Value);
                Assert.Equal(5.0, ((ServoMotor)page.CurrentMotor).Trated);

                page.Grid.ClearSelection();
                // OnEnter is protected, so it is raised by reflection; with no row selected, Copy
                // then takes the current motor, A-2, as its source.
                typeof(Control).GetMethod("OnEnter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(page.Get<TextBox>("txtBoxSelectedMotor"), new object[] { EventArgs.Empty });
                Dialogs.Answer<ServoDetails>(() => page.Click("btnCopyMot"), dialog =>
                {
                    Dialogs.Type(dialog, "txtMotCode", "A-3");
                    Dialogs.Click(dialog, "btnOK");
                });
                Assert.Equal(new[] { "A-1", "U-1", "A-2", "A-3" }, page.VisibleCodes());
                // The row's Tag holds the motor object, so the copy's torque is read from it.
                Assert.Equal(5.0, ((ServoMotor)page.Grid.Rows[3].Tag).Trated);
            }
        }

        [Fact]
        public void OnlyUserMotorsCanBeDeleted()
        {
            using (MotorPage page = Libraries().Start())
            {
                page.SelectRow("A-1");
                // Delete is off for a main-library row; deleting U-1 removes it from both the grid
                // and the user library.
                Assert.False(page.Get<Button>("btnDelMot").Enabled);
                page.SelectRow("U-1");
                page.Click("btnDelMot");
                Assert.Equal(new[] { "A-1" }, page.VisibleCodes());
                Assert.Empty(page.Get<MotorDBReader>("mUserDB").getAllKeys());
            }
        }

        [Fact]
        public void LoadFromDriveAndGenerateDescription()
        {
            using (MotorPage page = Libraries().Start())
            {
                Dialogs.Answer<ServoDetails>(() => page.Click("btnAddMot"), dialog =>
                {
                    Dialogs.Click(dialog, "btnLoadFromDrive");
                    // Decimal literals, because the NumericTextUpDown values are decimals.
                    Assert.Equal(new object[] { 2.2m, 3000m, 8m, 1.6m, 98m, 1.1m },
                        new object[] { Dialogs.Control<NumericTextUpDown>(dialog, "spnIrated").Value, Dialogs.Control<NumericTextUpDown>(dialog, "spnBaseSpeed").Value,
                            Dialogs.Control<NumericTextUpDown>(dialog, "spnPoles").Value, Dialogs.Control<NumericTextUpDown>(dialog, "spnKt").Value,
                            Dialogs.Control<NumericTextUpDown>(dialog, "spnKe").Value, Dialogs.Control<NumericTextUpDown>(dialog, "spnInertia").Value });
                    Dialogs.Type(dialog, "txtMotCode", "D-1");
                    Dialogs.Type(dialog, "txtMotManu", "Ash");
                    Dialogs.Click(dialog, "btnGenerateDescription");
                    Dialogs.Click(dialog, "btnOK");
                });
                ServoMotor motor = (ServoMotor)page.CurrentMotor;
                Assert.Equal(new object[] { "D-1", 2.2, 400, 8 }, new object[] { motor.Code, motor.Icont, motor.BaseVolts, motor.Poles });
                // Generate Description sets the text to the motor's ToString.
                Assert.Equal(motor.ToString(), motor.Description);
            }
        }

        [Fact]
        public void ChecksStopOkWithTheFirstMissingItem()
        {
            using (MotorPage page = Libraries().Start())
            {
                List<string> messages = Dialogs.Answer<ServoDetails>(() => page.Click("btnAddMot"), dialog =>
                {
                    // Each OK stops at the first failing check and shows one message. Empty fields
                    // give KeReq, then SpeedReq once Ke is filled, then NumPolesEven for 7 poles.
                    // With 8 poles, current and Kt it gives MotorCodeReq, and after the code
                    // ManufacturerReq. Cancel then adds nothing to the grid.
                    Dialogs.Click(dialog, "btnOK");
                    Dialogs.Type(dialog, "spnKe", 50);
                    Dialogs.Click(dialog, "btnOK");
                    Dialogs.Type(dialog, "spnBaseSpeed", 3000);
                    Dialogs.Type(dialog, "spnPoles", 7);
                    Dialogs.Click(dialog, "btnOK");
                    Dialogs.Type(dialog, "spnPoles", 8);
                    Dialogs.Type(dialog, "spnIrated", 2);
                    Dialogs.Type(dialog, "spnKt", 0.9);
                    Dialogs.Click(dialog, "btnOK");
                    Dialogs.Type(dialog, "txtMotCode", "C-1");
                    Dialogs.Click(dialog, "btnOK");
                    Dialogs.Click(dialog, "btnCancel");
                });
                Assert.Equal(new List<string> { "KeReq", "SpeedReq", "NumPolesEven", "MotorCodeReq", "ManufacturerReq" }.ConvertAll(Dialogs.Text), messages);
                Assert.Equal(new[] { "A-1", "U-1" }, page.VisibleCodes());
            }
        }

        [Fact]
        public void MissingVoltsAndCurrentAreDerivedFromKeAndKt()
        {
            using (MotorPage page = Libraries().Start())
            {
                Dialogs.Answer<ServoDetails>(() => page.Click("btnAddMot"), dialog =>
                {
                    FillNewMotor(dialog);
                    // Volts and current set to 0 are worked out from Ke, Kt and the rated torque
                    // when OK is pressed.
                    Dialogs.Type(dialog, "spnBaseVolts", 0);
                    Dialogs.Type(dialog, "spnIrated", 0);
                    Dialogs.Type(dialog, "spnKe", 98);
                    Dialogs.Type(dialog, "spnKt", 1.6);
                    Dialogs.Type(dialog, "spnRatedTorque", 8);
                    Dialogs.Click(dialog, "btnOK");
                });
                // 3000 / 1000 * 98 * 1.15 = 338.1, truncated; 8 Nm / 1.6 Nm/A = 5 A.
                Assert.Equal(338, page.CurrentMotor.BaseVolts);
                Assert.Equal(5.0, page.CurrentMotor.Icont);
            }
        }

        [Fact]
        public void ValuesOutsideTheDriveLimitsAreClampedWithAMessage()
        {
            using (MotorPage page = new MotorPage())
            {
                ServoMotor motor = MotorPage.Servo("U-1", "Alder", 2, 0.5);
                // Ke is written above the drive's upper limit of 10000.
                motor.Ke = 20000;
                MotorPage.WriteLibrary(page.UserLibrary, motor);
                page.Start();
                page.SelectRow("U-1");
                decimal ke = 0;
                List<string> messages = Dialogs.Answer<ServoDetails>(() => page.Click("btnShowMotDetail"), dialog =>
                {
                    // Read inside the callback, while the dialog is still open.
                    ke = Dialogs.Control<NumericTextUpDown>(dialog, "spnKe").Value;
                    Dialogs.Click(dialog, "btnCancel");
                });
                // Opening the details clamps Ke to 10000 and shows a single KeDec message.
                Assert.Equal(new[] { Dialogs.Text("KeDec") }, messages);
                Assert.Equal(10000m, ke);
            }
        }

        [Fact]
        public void OkOnTheToolFormCommitsTheMotor()
        {
            using (MotorPage page = Libraries().Start())
            {
                page.SelectRow("A-1");
                page.Click("btnSelect");
                TextWriter console = Console.Out;
                StringWriter output = new StringWriter();
                Console.SetOut(output);
                try
                {
                    Assert.Empty(Dialogs.Messages(() => page.Form.ButtonOK.PerformClick()));
                }
                finally
                {
                    Console.SetOut(console);
                }
                // A-1 with 6 poles gives 3 in 5.11, its fourth Servo value 1.1 goes to 5.32 and
                // 5.08 gets its base speed of 3000.
                Assert.Equal(new[] { 3, 3000, 400, 3, 1.1, 98, 0.00012 },
                    Array.ConvertAll(new[] { "5.07", "5.08", "5.09", "5.11", "5.32", "5.33", "3.18" }, name => ReferencePage.Parameter(page.Drive, name)));
                // The host properties are printed to the console, where these lines are looked
                // for.
                Assert.Contains("property MotorDB.MotorSelected = true", output.ToString());
                Assert.Contains("property MotorDB.Code = A-1", output.ToString());
                Assert.True(File.Exists(page.Folder.File("servo.xml")));
                Assert.True(File.Exists(page.MainLibrary) && File.Exists(page.UserLibrary));
            }
            using (MotorPage page = Libraries())
            {
                // An existing servo.xml is moved to servo.bak when the new one is written.
                File.WriteAllText(page.Folder.File("servo.xml"), "old");
                page.Start();
                page.SelectRow("U-1");
                page.Click("btnSelect");
                // With Write off, OK leaves the drive's 5.07 at its file value of 2.2 but still
                // saves servo.xml, so the next Start makes U-1 current.
                page.Page.WriteMotor = false;
                Dialogs.Messages(() => page.Form.ButtonOK.PerformClick());
                Assert.Equal(2.2, ReferencePage.Parameter(page.Drive, "5.07"));
                Assert.Equal("old", File.ReadAllText(page.Folder.File("servo.bak")));
                page.Start();
                Assert.Equal("U-1", page.CurrentMotor.Code);
            }
        }
        [Fact]
        public void TheDriveGetsItsLimitsPolePairsAndScaledInertia()
        {
            using (MotorPage page = new MotorPage())
            {
                // The drive is rated 200 V, which limits the motor's 400 V to 240.
                File.WriteAllText(page.Folder.File("drive.txt"), MotorPage.DriveText.Replace("voltage 400", "voltage 200"));
                ServoMotor motor = MotorPage.Servo("U-1", "Alder", 2, 600);
                motor.Icont = 8;
                motor.BaseVolts = 400;
                // 7 poles give 3 pole pairs in 5.11 (7 / 2 rounded down).
                motor.Poles = 7;
                motor.Inertia = 1.23;
                MotorPage.WriteLibrary(page.UserLibrary, motor);
                page.Start();
                page.SelectRow("U-1");
                page.Click("btnSelect");
                List<string> messages = Dialogs.Messages(() => page.Form.ButtonOK.PerformClick());
                // Current at the drive maximum (11.32) and Kt above it give the maximum; a 200 V drive
                // takes at most 240 V.
                Assert.Equal(new[] { 8, 240, 3, 500, 0.00012 },
                    Array.ConvertAll(new[] { "5.07", "5.09", "5.11", "5.32", "3.18" }, name => ReferencePage.Parameter(page.Drive, name)));
                // All three limits arrive in one message, each text followed by "\n", which is why
                // the joined list ends with an empty string.
                Assert.Equal(new[] { string.Join("\n", Dialogs.Text("LimitToMaxCurrent"), Dialogs.Text("LimitToMaxVolts"), Dialogs.Text("LimitToMaxKt"), "") }, messages);
            }
            using (MotorPage page = Libraries())
            {
                // 6 poles are 3 pole pairs, above a drive maximum of 2.
                File.WriteAllText(page.Folder.File("drive.txt"), MotorPage.DriveText.Replace("5.11 4 0 60", "5.11 4 0 2"));
                page.Start();
                page.SelectRow("U-1");
                page.Click("btnSelect");
                // Too many pole pairs show TooManyPoles, and 5.11 keeps the drive file's 4.
                Assert.Equal(new[] { Dialogs.Text("TooManyPoles") + "\n" }, Dialogs.Messages(() => page.Form.ButtonOK.PerformClick()));
                Assert.Equal(4, ReferencePage.Parameter(page.Drive, "5.11"));
            }
        }
    }
}
