using System.Collections.Generic;
using CTSoftInterop;
using CTSoftQuickSetup;
using References;
using Xunit;

namespace Tests
{
    public class ReferenceTests
    {
        [Fact]
        public void OpenTakesThePagesValuesFromTheDrive()
        {
            using (ReferencePage page = new ReferencePage("5.08 3000 0 10000", "1.10 1 0 1", "1.41 1 0 1", "7.11 4 0 5", "1.14 3 0 5",
                "1.21 100 -10000 10000", "1.22 200 -10000 10000", "4.05 150 0 1000", "4.07 120 0 1000", "option 1 102", "13.04 1 0 2",
                "13.07 2 0 4", "13.08 0.5 0 1", "13.06 1 0 1").Start())
            {
                ReferenceControl wizard = page.Page;
                Assert.Equal(new object[] { Mode.PresetVelocity, InputType.type_current_loop, InputRange.range_4_20mA, 3000.0, -3000.0, true, 2, 120.0 },
                    new object[] { wizard.ReferenceMode, wizard.InputType, wizard.InputRange, wizard.MaximumVelocity, wizard.MinimumVelocity, wizard.Bipolar, wizard.NoOfPresetVelocities, wizard.MaxRangeTorque });
                Assert.Equal(new object[] { EncoderReference.option1_universal_encoder_plus, 2.0, 0.5, DirectionPolarity.inverted, PositionControl.non_rigid },
                    new object[] { wizard.ReferenceInput, wizard.RatioNumerator, wizard.RatioDenominator, wizard.DirectionPolarity, wizard.PositionControl });
                Assert.True(page.Form.ButtonNext.Enabled);
                // Shown again after 5.08 rose: the bipolar minimum follows the higher maximum. In
                // unipolar mode a minimum set before the maximum stays.
                ParameterData speed = new ParameterData(5, 8) { Value = 4000 };
                page.Drive.WriteParameter(ref speed);
                Assert.Empty(Dialogs.Messages(() => ((IQSEvents)wizard).ToolShown()));
                Assert.Equal(new[] { 4000.0, -4000.0 }, new[] { wizard.MaximumVelocity, wizard.MinimumVelocity });
                wizard.Bipolar = false;
                wizard.MinimumVelocity = 500;
                wizard.MaximumVelocity = 2000;
                Assert.Equal(500.0, wizard.MinimumVelocity);
            }
            using (ReferencePage page = new ReferencePage("13.10 3 0 5", "indexer on").Start())
            {
                Assert.Equal(Mode.PulseFollower, page.Page.ReferenceMode);
                Assert.False(page.Get<bool>("m_enable"));
                Assert.False(page.Form.ButtonNext.Enabled);
            }
        }

        [Fact]
        public void AnalogueVelocitySetUpIsWrittenOnOk()
        {
            using (ReferencePage page = new ReferencePage("1.14 3 0 5", "1.06 1000 -10000 10000", "7.10 0 0 99.99").Start())
            {
                page.Mode = Mode.AnalogueVelocity;
                page.Page.VelocityOvershoot = 10;
                page.Next(4);
                Assert.False(page.Form.ButtonOK.Enabled);
                page.Next(1);
                Assert.True(page.Form.ButtonOK.Enabled);
                Assert.Empty(page.OK());
                // 0 to 1500 rpm on 0-10 V with 10 % overshoot: the slope tops out at 1650 and the
                // multiplier is 100 / 110.
                Assert.Equal(new[] { 1650, 0, 0, 1.36, 0, 0, 0 },
                    new[] { page.Parameter("1.06"), page.Parameter("1.07"), page.Parameter("1.14"), page.Parameter("7.10"), page.Parameter("1.41"), page.Parameter("4.11"), page.Parameter("13.10") });
                Assert.Equal(100.0 / 110, page.Parameter("7.08"), 9);
            }
        }

        [Fact]
        public void PresetVelocitySetUpIsWrittenOnOk()
        {
            using (ReferencePage page = new ReferencePage("1.25 700 -10000 10000").Start())
            {
                page.Mode = Mode.PresetVelocity;
                page.Next(2);
                page.Page.NoOfPresetVelocities = 4;
                for (int i = 0; i < 4; i++)
                    page.Page.VelocityPreset(i, 100 * (i + 1));
                page.Next(2);
                Assert.Empty(page.OK());
                Assert.Equal(new[] { 3, 100, 200, 300, 400, 0, 1.45, 1.46, 0, 1 },
                    new[] { page.Parameter("1.14"), page.Parameter("1.21"), page.Parameter("1.22"), page.Parameter("1.23"), page.Parameter("1.24"),
                        page.Parameter("1.25"), page.Parameter("8.24"), page.Parameter("8.25"), page.Parameter("8.26"), page.Parameter("8.29") });
            }
        }

        [Fact]
        public void TorqueSetUpIsWrittenOnOk()
        {
            using (ReferencePage page = new ReferencePage("4.05 150 0 1000", "4.07 120 0 1000", "13.10 1 0 5").Start())
            {
                page.Mode = Mode.Torque;
                page.Next(4);
                Assert.Empty(page.OK());
                // 0 to 120 % on 0-10 V: scale 120 / 3 / 100, no offset; the pulse follower that
                // the drive held (13.10) is turned off.
                Assert.Equal(new[] { 1, 4.08, 0, 0, 0 }, new[] { page.Parameter("4.11"), page.Parameter("7.10"), page.Parameter("7.30"), page.Parameter("7.09"), page.Parameter("13.10") });
                Assert.Equal(0.4, page.Parameter("7.08"), 9);
            }
        }

        [Fact]
        public void PulseFollowerSetUpIsWrittenOnOk()
        {
            using (ReferencePage page = new ReferencePage("option 1 102", "3.26 1 0 5").Start())
            {
                page.Mode = Mode.PulseFollower;
                page.Next(1);
                Assert.True(page.Form.ButtonNext.Enabled);
                Assert.Equal(EncoderReference.drive_encoder, page.Page.ReferenceInput);
                page.Next(1);
                page.Page.RatioNumerator = 2;
                page.Page.RatioDenominator = 0.5;
                page.Page.PositionControl = PositionControl.rigid;
                page.Page.DirectionPolarity = DirectionPolarity.inverted;
                page.Next(2);
                Assert.Empty(page.OK());
                Assert.Equal(new[] { 0, 1, 1, 2, 0.5, 1, 0 },
                    new[] { page.Parameter("13.04"), page.Parameter("13.05"), page.Parameter("13.06"), page.Parameter("13.07"), page.Parameter("13.08"), page.Parameter("13.10"), page.Parameter("4.11") });
            }
            // An F/R encoder on the universal encoder module in slot 1: its PL1 terminals, then SK2.
            using (ReferencePage page = new ReferencePage("option 1 102", "13.04 1 0 2", "15.15 2 0 12").Start())
            {
                page.Mode = Mode.PulseFollower;
                page.Next(3);
                string text = page.Get<PulseFollowerSummary>("m_pulse_follower_summary_page").Controls.Find("m_information_text", true)[0].Text;
                Assert.Contains("PL1 terminals\n", text);
                Assert.Contains("  5:     R   \n  6:     R\\ \n  7:     0V  \n  8:         \n  9:         \n\nSK2 pins\n", text);
            }
        }

        [Fact]
        public void NextWaitsForAValidPageAndBackDisarmsTheCommit()
        {
            using (ReferencePage page = new ReferencePage("option 1 102", "13.04 2 0 2").Start())
            {
                page.Mode = Mode.PulseFollower;
                page.Next(2);
                Assert.Equal(EncoderReference.none, page.Get<ReferenceInput>("m_reference_input_page").EncoderReference);
                Assert.False(page.Form.ButtonNext.Enabled);
            }
            using (ReferencePage page = new ReferencePage("4.05 150 0 1000", "4.07 120 0 1000").Start())
            {
                page.Mode = Mode.Torque;
                page.Next(4);
                page.Form.ButtonBack.PerformClick();
                Assert.False(page.Form.ButtonOK.Enabled);
                ((IQSEvents)page.Page).CommitData(true);
                Assert.Equal(0, page.Parameter("4.11"));
            }
        }

        /// <summary>The Motor Database and References pages in the stand-in quick-setup wizard, on a drive file for both.</summary>
        static MotorPage QuickSetup(ReferenceControl references)
        {
            MotorPage page = new MotorPage();
            MotorPage.WriteLibrary(page.MainLibrary, MotorPage.Servo("A-1", "Alder", 5, 1.1));
            ReferencePage.WriteDrive(page.Folder.File("drive.txt"), MotorPage.DriveText.Trim().Split('\n'));
            return page.StartQuickSetup(references);
        }

        static void Next(MotorPage page, int times)
        {
            for (int i = 0; i < times; i++)
                page.Wizard.ButtonNext.PerformClick();
        }

        [Fact]
        public void TheQuickSetupWizardWritesTheChosenMotorAndTheReferenceSetUpOnDone()
        {
            using (MotorPage page = QuickSetup(new ReferenceControl()))
            {
                page.SelectRow("A-1");
                page.Click("btnSelect");
                Next(page, 6);
                Assert.True(page.Wizard.ButtonDone.Enabled);
                page.Wizard.ButtonDone.PerformClick();
                // 3 A and 6 poles; the velocity range tops out at the drive's 3000 rpm.
                Assert.Equal(new[] { 3.0, 3, 3000 }, new[] { ReferencePage.Parameter(page.Drive, "5.07"), ReferencePage.Parameter(page.Drive, "5.11"), ReferencePage.Parameter(page.Drive, "1.06") });
            }
        }

        [Fact]
        public void InTheQuickSetupWizardBackLeavesTheFirstSubPageAndSkipOrJumpWriteNothing()
        {
            ReferenceControl references = new ReferenceControl();
            using (MotorPage page = QuickSetup(references))
            {
                Next(page, 1);
                page.Wizard.ButtonBack.PerformClick();
                Assert.NotNull(page.Page.Parent);
                Assert.Null(references.Parent);
                Next(page, 6);
                page.Wizard.ButtonSkip.PerformClick();
                page.Wizard.ButtonDone.PerformClick();
                Assert.Equal(0, ReferencePage.Parameter(page.Drive, "1.06"));
            }
            references = new ReferenceControl();
            using (MotorPage page = QuickSetup(references))
            {
                Next(page, 6);
                page.Wizard.PageList.SelectedNode = page.Wizard.PageList.Nodes[0];
                Assert.Null(references.Parent);
                page.Wizard.ButtonDone.PerformClick();
                Assert.Equal(0, ReferencePage.Parameter(page.Drive, "1.06"));
            }
        }

        [Fact]
        public void ADriveErrorIsShownAndStopsTheRest()
        {
            List<string> messages;
            using (ReferencePage page = new ReferencePage("1.41 removed"))
            {
                messages = Dialogs.Messages(() => page.Start());
                Assert.NotEqual(1500, page.Page.MaximumVelocity);
            }
            Assert.Equal(1, messages.Count);
            Assert.Contains("41", messages[0]);
            using (ReferencePage page = new ReferencePage("1.09 removed", "1.06 1000 -10000 10000").Start())
            {
                page.Next(5);
                messages = page.OK();
                Assert.Equal(1, messages.Count);
                Assert.Contains("9", messages[0]);
                Assert.Equal(0, page.Parameter("1.14"));
                Assert.Equal(1000, page.Parameter("1.06"));
            }
        }
    }
}
