/*
 * Checks the motor grid page: which motors it lists from the main and user libraries and
 * servo.xml, how it builds a current motor from drive parameters, its column filters and sort
 * buttons, and hidden columns kept across starts. It also checks that Select makes a row current,
 * that Regenerate rewrites descriptions and that Help asks the host for its topic. Each test
 * builds a MotorPage, writes library files before Start and reaches private controls through Get.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using MotorGrid;
using Xunit;

namespace Tests
{
    public class SearchGridTests
    {
        /// <summary>
        /// Three servos, with rated torques of 5, 30 and 2 Nm, and an induction motor that the grid
        /// leaves out; the third Servo argument is the rated torque.
        /// </summary>
        static MotorPage TwoMakers()
        {
            MotorPage page = new MotorPage();
            InductionMotor induction = new InductionMotor();
            induction.Code = "IM-1";
            MotorPage.WriteLibrary(page.MainLibrary, MotorPage.Servo("A-1", "Alder", 5, 1.1), induction, MotorPage.Servo("B-1", "Birch", 30, 1.9));
            MotorPage.WriteLibrary(page.UserLibrary, MotorPage.Servo("U-1", "Alder", 2, 0.5));
            return page.Start();
        }

        [Fact]
        public void OpenListsTheServoMotorsOfBothLibrariesAndTheMotorFromServoXml()
        {
            using (MotorPage page = new MotorPage())
            {
                MotorPage.WriteLibrary(page.MainLibrary, MotorPage.Servo("A-1", "Alder", 5, 1.1), new InductionMotor());
                MotorPage.WriteLibrary(page.UserLibrary, MotorPage.Servo("U-1", "Alder", 2, 0.5));
                // Written in code page 1252 before Start, so the page takes CUR-7 as the current
                // motor without listing it.
                using (StreamWriter writer = new StreamWriter(page.Folder.File("servo.xml"), false, Encoding.GetEncoding(1252)))
                    MotorPage.Servo("CUR-7", "Elm", 3, 1).Serialize(writer, false);
                page.Start();
                // The induction motor is left out; the main library's A-1 shows Lock "No" and the
                // user's U-1 shows "Yes".
                Assert.Equal(new[] { "A-1", "U-1" }, page.VisibleCodes());
                Assert.Equal(new[] { "No", "Yes" }, new[] { page.Grid.Rows[0].Cells["Lock"].Value, page.Grid.Rows[1].Cells["Lock"].Value });
                Assert.Equal("CUR-7", page.CurrentMotor.Code);
            }
        }

        [Fact]
        public void WithoutServoXmlTheCurrentMotorIsMadeFromTheDriveParameters()
        {
            using (MotorPage page = new MotorPage().Start())
            {
                ServoMotor motor = (ServoMotor)page.CurrentMotor;
                Assert.Equal("Created from drive parameters", motor.Code);
                Assert.Equal(new object[] { 2.2, 3000, 400, 8, 1.6, 98.0, 20.0 },
                    new object[] { motor.Icont, motor.BaseSpeed, motor.BaseVolts, motor.Poles, motor.Kt, motor.Ke, motor.ThermTimeConst });
                // Inertia is compared to 9 places because it is a floating-point value.
                Assert.Equal(1.1, motor.Inertia, 9);
            }
        }

        [Fact]
        public void NoPolePairsOnTheDriveGiveSixPoles()
        {
            using (MotorPage page = new MotorPage())
            {
                // Only 5.11 changes, to 0, and the page then assumes 6 poles.
                File.WriteAllText(page.Folder.File("drive.txt"), MotorPage.DriveText.Replace("5.11 4 0 60", "5.11 0 0 60"));
                page.Start();
                Assert.Equal(6, page.CurrentMotor.Poles);
            }
        }

        [Fact]
        public void FiltersHideRowsAndAllClearsThem()
        {
            using (MotorPage page = TwoMakers())
            {
                // The filter combos are keyed by column name, and index 0 shows every row.
                Dictionary<string, ComboBox> combos = page.Get<Dictionary<string, ComboBox>>("mGridCombos");
                combos["Manufacturer"].SelectedIndex = combos["Manufacturer"].Items.IndexOf("Birch");
                Assert.Equal(new[] { "B-1" }, page.VisibleCodes());
                combos["Manufacturer"].SelectedIndex = 0;
                Assert.Equal(new[] { "A-1", "B-1", "U-1" }, page.VisibleCodes());

                // Bands share their edges: 5 Nm is in "5 or less" and in "5 to 10".
                combos["Trated"].SelectedIndex = 1;
                // With index 1, "5 or less", A-1 (5 Nm) and U-1 (2 Nm) stay; with index 2, "5 to
                // 10", only A-1 stays.
                Assert.Equal(new[] { "A-1", "U-1" }, page.VisibleCodes());
                combos["Trated"].SelectedIndex = 2;
                Assert.Equal(new[] { "A-1" }, page.VisibleCodes());
                // The last band, "20 or more", is open at the top.
                combos["Trated"].SelectedIndex = 5;
                // B-1's 30 Nm falls in the open top band.
                Assert.Equal(new[] { "B-1" }, page.VisibleCodes());
                combos["Trated"].SelectedIndex = 0;

                // Lock: "No" keeps the locked motors of the main library, "Yes" the user's.
                combos["Lock"].SelectedIndex = 1;
                Assert.Equal(new[] { "A-1", "B-1" }, page.VisibleCodes());
                combos["Lock"].SelectedIndex = 2;
                Assert.Equal(new[] { "U-1" }, page.VisibleCodes());
            }
        }

        [Fact]
        public void ColumnButtonsSortAscendingDescendingThenListOrder()
        {
            using (MotorPage page = TwoMakers())
            {
                // The first click sorts ascending and the second descending; a click on another
                // column's button returns to list order.
                Button code = page.Get<Dictionary<string, Button>>("mGridButtons")["Desc"];
                code.PerformClick();
                Assert.Equal(new[] { "A-1", "B-1", "U-1" }, page.VisibleCodes());
                code.PerformClick();
                Assert.Equal(new[] { "U-1", "B-1", "A-1" }, page.VisibleCodes());
                page.Get<Dictionary<string, Button>>("mGridButtons")["Trated"].PerformClick();
                Assert.Equal(new[] { "A-1", "B-1", "U-1" }, page.VisibleCodes());
            }
        }

        [Fact]
        public void HiddenColumnsAreRememberedAtTheNextStart()
        {
            string key = @"Software\ToolHost";
            // Cleared before and after, with false so that a missing key does not throw, so no
            // remembered columns are carried in or left behind.
            Registry.CurrentUser.DeleteSubKeyTree(key, false);
            try
            {
                using (MotorPage page = TwoMakers())
                {
                    Dialogs.Answer<ShowHideCols>(() => page.Click("btnShowHideCols"), dialog =>
                    {
                        CheckedListBox list = Dialogs.Control<CheckedListBox>(dialog, "chkLB");
                        // The list holds header texts, so the item is found by the column's
                        // HeaderText rather than its name.
                        list.SetItemChecked(list.Items.IndexOf(page.Grid.Columns["Code"].HeaderText), false);
                        Dialogs.Control<Button>(dialog, "btnDone").PerformClick();
                    });
                    Assert.False(page.Grid.Columns["Code"].Visible);
                }
                // A second page on the same files starts with Code still hidden and other columns
                // shown.
                using (MotorPage page = TwoMakers())
                {
                    Assert.False(page.Grid.Columns["Code"].Visible);
                    Assert.True(page.Grid.Columns["Manufacturer"].Visible);
                }
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(key, false);
            }
        }

        [Fact]
        public void SelectMakesTheRowTheCurrentMotorAndTicksWrite()
        {
            using (MotorPage page = TwoMakers())
            {
                // Write starts off and is ticked only by Select.
                Assert.False(page.Page.WriteMotor);
                page.SelectRow("B-1");
                page.Click("btnSelect");
                Assert.Equal("B-1", page.CurrentMotor.Code);
                Assert.True(page.Page.WriteMotor);
            }
        }

        [Fact]
        public void RegenerateWritesDescriptionsFromTheRatings()
        {
            using (MotorPage page = TwoMakers())
            {
                page.Click("btnRegenNames");
                // Rows 1 and 2 hold B-1 and U-1 in list order, and each description equals
                // ToString of a motor with the same ratings.
                Assert.Equal(MotorPage.Servo("B-1", "Birch", 30, 1.9).ToString(), page.Grid.Rows[1].Cells["Desc"].Value);
                Assert.Equal(MotorPage.Servo("U-1", "Alder", 2, 0.5).ToString(), page.Grid.Rows[2].Cells["Desc"].Value);

                // After a sort, each motor is written into the row that shows it.
                Button code = page.Get<Dictionary<string, Button>>("mGridButtons")["Code"];
                code.PerformClick();
                // Two clicks sort Code descending, so row 0 shows U-1 and must get U-1's
                // description, not A-1's.
                code.PerformClick();
                page.Click("btnRegenNames");
                Assert.Equal(new[] { "U-1", "B-1", "A-1" }, page.VisibleCodes());
                Assert.Equal(MotorPage.Servo("U-1", "Alder", 2, 0.5).ToString(), page.Grid.Rows[0].Cells["Desc"].Value);
            }
        }

        [Fact]
        public void HelpAsksTheHostForTheMotorGridTopic()
        {
            using (MotorPage page = TwoMakers())
            {
                TextWriter console = Console.Out;
                StringWriter output = new StringWriter();
                // Console output is captured because the host's help request shows up there; the
                // finally block puts the console back even if the click throws.
                Console.SetOut(output);
                try
                {
                    page.Form.ButtonHelp.PerformClick();
                }
                finally
                {
                    Console.SetOut(console);
                }
                Assert.Contains("help motorgridhelp", output.ToString());
            }
        }
    }
}
