/*
 * Checks MotorDBReader, the motor library, against XML files in a fresh TestFolder for each test.
 * Motors that are added and saved are read back by key through a second reader on the same file.
 * Keys follow a largest-plus-one rule and can be listed by motor type. A locked library refuses
 * every change, an old-format file is converted, and a missing or versionless file is handled.
 * Message boxes raised while loading are collected through Dialogs.Messages, and the last test
 * drives frmInduction through its private controls.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MotorGrid;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// Reading through a new MotorDBReader on the same path after Save means the values must
        /// have come from the file, not from the first reader's memory.
        /// </summary>
        [Fact]
        public void ServoMotorReadsBackByKeyFromASavedLibrary()
        {
            using (TestFolder folder = new TestFolder())
            {
                SearchGrid page = new SearchGrid();
                // The false third argument leaves the library unlocked; with true, as
                // ALockedLibraryChangesNothing expects, every change is refused.
                MotorDBReader library = new MotorDBReader(page, folder.File("UserDB.xml"), false);
                ServoMotor motor = new ServoMotor();
                motor.Code = "SM-1"; motor.Manufacturer = "Maker"; motor.Description = "Servo one";
                motor.BaseSpeed = 3000; motor.BaseVolts = 400; motor.Icont = 4.2; motor.Poles = 8;
                motor.Ke = 98; motor.Kt = 1.6; motor.Inertia = 2.3; motor.Trated = 6.7;
                ((ABServo)motor.Feedback).Lines = 4096;
                ((ABServo)motor.Feedback).SupplyVolts = 5;
                motor.Feedback.Manufacturer = "Encoders Ltd";
                motor.Feedback.Code = "E-1";
                // AddMotor hands back the new motor's key through this ref argument, and the
                // second reader looks the motor up by it.
                uint key = 0;
                Assert.True(library.AddMotor(motor, ref key));
                library.Save();

                ServoMotor read = (ServoMotor)new MotorDBReader(page, folder.File("UserDB.xml"), false).GetMotorByKey(key);
                // Assert.Equal compares the boxed elements one by one, so each literal has to be
                // of the same type as its property; Ke is compared with 98.0, a double, because a
                // boxed int 98 would not be equal to it.
                Assert.Equal(new object[] { "SM-1", "Maker", "Servo one", 3000, 400, 4.2, 8, 98.0, 1.6, 2.3, 6.7 },
                    new object[] { read.Code, read.Manufacturer, read.Description, read.BaseSpeed, read.BaseVolts, read.Icont, read.Poles, read.Ke, read.Kt, read.Inertia, read.Trated });
                ABServo feedback = (ABServo)read.Feedback;
                Assert.Equal(new object[] { 4096, 5, "Encoders Ltd", "E-1" },
                    new object[] { feedback.Lines, feedback.SupplyVolts, feedback.Manufacturer, feedback.Code });
            }
        }

        /// <summary>
        /// Removing the first motor before adding the third shows that a freed key is not handed
        /// out again: if the first two got 0 and 1, removing 0 leaves 1 as the largest, so the
        /// third gets 2.
        /// </summary>
        [Fact]
        public void NextKeyIsOneMoreThanTheLargest()
        {
            using (TestFolder folder = new TestFolder())
            {
                MotorDBReader library = new MotorDBReader(new SearchGrid(), folder.File("UserDB.xml"), false);
                uint first = 0, second = 0, third = 0;
                library.AddMotor(new ServoMotor(), ref first);
                library.AddMotor(new ServoMotor(), ref second);
                library.RemoveMotorByKey(first);
                library.AddMotor(new ServoMotor(), ref third);
                Assert.Equal(second + 1, third);
            }
        }
        /// <summary>
        /// Opens a library on the given file, locked or not, with a new SearchGrid as its page.
        /// </summary>
        static MotorDBReader Open(string file, bool locked)
        {
            return new MotorDBReader(new SearchGrid(), file, locked);
        }

        /// <summary>
        /// Covers two feedback kinds besides the AB servo one. Each must survive Save and a reopen,
        /// and SetMotorByKey must then replace a stored motor's feedback settings, and even its
        /// feedback kind, under the same key.
        /// </summary>
        [Fact]
        public void ResolverAndAbFeedbackSurviveAddAndSet()
        {
            using (TestFolder folder = new TestFolder())
            {
                MotorDBReader library = Open(folder.File("lib.xml"), false);
                ServoMotor resolver = new ServoMotor();
                resolver.Feedback = new Resolver { Lines = Resolver.equivLines._1024, Excitation = Resolver.excitations._3to1, Pole = Resolver.poles._6Pole };
                ServoMotor ab = new ServoMotor();
                ab.Feedback = new AB { Lines = 2048, SupplyVolts = 12 };
                uint resolver_key = 0, ab_key = 0;
                library.AddMotor(resolver, ref resolver_key);
                library.AddMotor(ab, ref ab_key);
                library.Save();

                // Reassigning library to a fresh reader on the saved file is what makes the reads
                // below come from disk.
                library = Open(folder.File("lib.xml"), false);
                Resolver read = (Resolver)((ServoMotor)library.GetMotorByKey(resolver_key)).Feedback;
                Assert.Equal(new object[] { Resolver.equivLines._1024, Resolver.excitations._3to1, Resolver.poles._6Pole }, new object[] { read.Lines, read.Excitation, read.Pole });
                AB read_ab = (AB)((ServoMotor)library.GetMotorByKey(ab_key)).Feedback;
                Assert.Equal(new[] { 2048, 12 }, new[] { read_ab.Lines, read_ab.SupplyVolts });

                ((Resolver)resolver.Feedback).Lines = Resolver.equivLines._4096;
                ((Resolver)resolver.Feedback).Pole = Resolver.poles._8pole;
                // The motor passed in is the original object, changed after it was first added,
                // and the read that follows uses the same reader with no Save, so this checks what
                // the reader returns after the set, not the file.
                Assert.True(library.SetMotorByKey(resolver_key, resolver));
                read = (Resolver)((ServoMotor)library.GetMotorByKey(resolver_key)).Feedback;
                Assert.Equal(new object[] { Resolver.equivLines._4096, Resolver.poles._8pole }, new object[] { read.Lines, read.Pole });

                // Swapping in an AB object checks that a stored Resolver can be replaced by a
                // different feedback kind under the same key.
                resolver.Feedback = new AB { Lines = 1024, SupplyVolts = 5 };
                Assert.True(library.SetMotorByKey(resolver_key, resolver));
                Assert.Equal(1024, ((AB)((ServoMotor)library.GetMotorByKey(resolver_key)).Feedback).Lines);
            }
        }

        /// <summary>
        /// Adds one motor of each kind to check per-type and whole-library key lists, the fields
        /// particular to induction and vector motors, and that a set or remove changes only what it
        /// should.
        /// </summary>
        [Fact]
        public void KeysByTypeSetAndRemove()
        {
            using (TestFolder folder = new TestFolder())
            {
                MotorDBReader library = Open(folder.File("lib.xml"), false);
                InductionMotor induction = new InductionMotor { Frequency = 60, PowerFactor = 0.85, BaseSpeed = 1750 };
                VectorMotor vector = new VectorMotor { Frequency = 50, PowerFactor = 0.8 };
                uint servo_key = 0, induction_key = 0, vector_key = 0;
                library.AddMotor(new ServoMotor(), ref servo_key);
                library.AddMotor(induction, ref induction_key);
                library.AddMotor(vector, ref vector_key);

                Assert.Equal(new[] { induction_key }, library.getTypeKeys(MotorType.induction).Select(k => k.Key));
                // getAllKeys is expected to list keys in the order the motors were added: servo,
                // induction, vector.
                Assert.Equal(new[] { servo_key, induction_key, vector_key }, library.getAllKeys().Select(k => k.Key));
                InductionMotor read = (InductionMotor)library.GetMotorByKey(induction_key);
                Assert.Equal(new object[] { 60, 0.85, 1750 }, new object[] { read.Frequency, read.PowerFactor, read.BaseSpeed });
                VectorMotor read_vector = (VectorMotor)library.GetMotorByKey(vector_key);
                Assert.Equal(new object[] { 50, 0.8 }, new object[] { read_vector.Frequency, read_vector.PowerFactor });

                induction.Frequency = 50;
                Assert.True(library.SetMotorByKey(induction_key, induction));
                Assert.Equal(50, ((InductionMotor)library.GetMotorByKey(induction_key)).Frequency);
                // The key belongs to a servo, so setting an induction motor under it must return
                // false.
                Assert.False(library.SetMotorByKey(servo_key, induction));

                Assert.True(library.RemoveMotorByKey(vector_key));
                // After the only vector motor is removed, the vector key list must be empty.
                Assert.Empty(library.getTypeKeys(MotorType.vector));
            }
        }

        /// <summary>
        /// Builds a saved library with one motor, then reopens it locked and tries every change.
        /// The file text captured beforehand must match afterwards exactly, the import must not
        /// create its output file, and every key must report Locked.
        /// </summary>
        [Fact]
        public void ALockedLibraryChangesNothing()
        {
            using (TestFolder folder = new TestFolder())
            {
                // The old-format file gives importOldMotorDB real input, so a missing new.xml
                // afterwards cannot be put down to empty input.
                WriteOldLibrary(folder.File("old.xml"));
                MotorDBReader unlocked = Open(folder.File("lib.xml"), false);
                uint key = 0;
                unlocked.AddMotor(new ServoMotor(), ref key);
                unlocked.Save();
                string saved = File.ReadAllText(folder.File("lib.xml"));

                MotorDBReader library = Open(folder.File("lib.xml"), true);
                uint other = 0;
                Assert.False(library.AddMotor(new ServoMotor(), ref other));
                Assert.False(library.SetMotorByKey(key, new ServoMotor()));
                Assert.False(library.RemoveMotorByKey(key));
                library.importOldMotorDB(folder.File("old.xml"), folder.File("new.xml"));
                // Save on the locked reader still runs; the comparison below expects it to leave
                // the file as it was.
                library.Save();
                Assert.Equal(saved, File.ReadAllText(folder.File("lib.xml")));
                Assert.False(File.Exists(folder.File("new.xml")));
                Assert.True(library.getAllKeys().All(k => k.Locked));
            }
        }

        /// <summary>
        /// Writes a library in the older layout: a Motors root whose two Motor elements carry a
        /// Type attribute and a child element for each value, with no keys. The conversion test
        /// expects the first to become an induction motor and the second a servo.
        /// </summary>
        static void WriteOldLibrary(string file)
        {
            File.WriteAllText(file, "<Motors>" +
                "<Motor Type=\"IM4\"><Frequency>50</Frequency><Current>1.9</Current><Voltage>400</Voltage><PowerFactor>0.82</PowerFactor><Poles>4</Poles><MaxSpeed>1420</MaxSpeed></Motor>" +
                "<Motor Type=\"SV8\"><Frequency>0</Frequency><Current>4.4</Current><Voltage>400</Voltage><PowerFactor>0</PowerFactor><Poles>8</Poles><MaxSpeed>3000</MaxSpeed><Servo /></Motor>" +
                "</Motors>");
        }

        /// <summary>
        /// Converts the old file into new.xml, then opens that with a second reader. It checks that
        /// the old elements map onto the new fields (Current to Icont, Voltage to BaseVolts,
        /// MaxSpeed to BaseSpeed), with keys given in file order from 0.
        /// </summary>
        [Fact]
        public void AnOldLibraryIsConvertedSavedAndOpensAgain()
        {
            using (TestFolder folder = new TestFolder())
            {
                WriteOldLibrary(folder.File("old.xml"));
                MotorDBReader library = Open(folder.File("lib.xml"), false);
                library.importOldMotorDB(folder.File("old.xml"), folder.File("new.xml"));

                MotorDBReader converted = null;
                // converted is set inside the lambda because Messages takes an Action; an empty
                // list means loading the converted file raised no message box.
                Assert.Empty(Dialogs.Messages(() => converted = Open(folder.File("new.xml"), false)));
                Assert.Equal(new uint[] { 0 }, converted.getTypeKeys(MotorType.induction).Select(k => k.Key));
                Assert.Equal(new uint[] { 1 }, converted.getTypeKeys(MotorType.servo).Select(k => k.Key));
                InductionMotor induction = (InductionMotor)converted.GetMotorByKey(0);
                Assert.Equal(new object[] { 50, 1.9, 400, 0.82, 4, 1420 },
                    new object[] { induction.Frequency, induction.Icont, induction.BaseVolts, induction.PowerFactor, induction.Poles, induction.BaseSpeed });
                ServoMotor servo = (ServoMotor)converted.GetMotorByKey(1);
                Assert.Equal(new object[] { 4.4, 8, 3000 }, new object[] { servo.Icont, servo.Poles, servo.BaseSpeed });
            }
        }

        [Fact]
        public void AMissingFileStartsEmptyAndALibraryWithoutVersionFailsToLoad()
        {
            using (TestFolder folder = new TestFolder())
            {
                // A file that does not exist must yield a library with no keys rather than an
                // error.
                Assert.Empty(Open(folder.File("none.xml"), false).getAllKeys());
                // The root holds one Motor element but carries no attribute of its own; the test
                // expects this to raise exactly one message box with the text below.
                File.WriteAllText(folder.File("bad.xml"), "<MotorDatabase><Motor Key=\"1\" /></MotorDatabase>");
                Assert.Equal(new[] { "Error reading from Motor Database" },
                    Dialogs.Messages(() => Open(folder.File("bad.xml"), false)));
            }
        }

        /// <summary>
        /// Shows an frmInduction three times. Cancel must leave the motor's BaseSpeed as it was. OK
        /// must write the edited code and speed back while untouched fields keep their values. A
        /// dialog given a ServoMotor must still hand back a Motor carrying the typed code.
        /// </summary>
        [Fact]
        public void InductionDialogShowsTheMotorAndOkWritesItBack()
        {
            InductionMotor motor = new InductionMotor { Code = "IM-1", Frequency = 50, BaseSpeed = 1420, Poles = 4, PowerFactor = 0.82, Icont = 1.9 };
            using (frmInduction dialog = new frmInduction(motor))
            {
                // The dialog is shown rather than run modally, so the test can read and set its
                // private controls and click its buttons on the same thread.
                dialog.Show();
                Assert.Equal("IM-1", Dialogs.Control<TextBox>(dialog, "txtMotCode").Text);
                Assert.Equal(1420, Dialogs.Control<NumericUpDown>(dialog, "spnBaseSpeed").Value);
                Dialogs.Control<NumericUpDown>(dialog, "spnBaseSpeed").Value = 1450;
                Dialogs.Control<Button>(dialog, "btnCancel").PerformClick();
            }
            // 1420 is the value from before the edit to 1450, which Cancel must have discarded.
            Assert.Equal(1420, motor.BaseSpeed);
            using (frmInduction dialog = new frmInduction(motor))
            {
                dialog.Show();
                Dialogs.Control<NumericUpDown>(dialog, "spnBaseSpeed").Value = 1450;
                Dialogs.Control<TextBox>(dialog, "txtMotCode").Text = "IM-2";
                Dialogs.Control<Button>(dialog, "btnOK").PerformClick();
                // PerformClick on btnOK is expected to set DialogResult to OK, and this is read
                // before the dialog is disposed.
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
            Assert.Equal(new object[] { "IM-2", 1450, 50, 4, 0.82, 1.9 },
                new object[] { motor.Code, motor.BaseSpeed, motor.Frequency, motor.Poles, motor.PowerFactor, motor.Icont });
            using (frmInduction dialog = new frmInduction(new ServoMotor()))
            {
                dialog.Show();
                Dialogs.Control<TextBox>(dialog, "txtMotCode").Text = "IM-3";
                Dialogs.Control<Button>(dialog, "btnOK").PerformClick();
                Assert.Equal("IM-3", dialog.Motor.Code);
            }
        }
    }
}
