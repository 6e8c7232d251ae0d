using MotorGrid;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        [Fact]
        public void ServoMotorReadsBackByKeyFromASavedLibrary()
        {
            using (TestFolder folder = new TestFolder())
            {
                SearchGrid page = new SearchGrid();
                MotorDBReader library = new MotorDBReader(page, folder.File("UserDB.xml"), false);
                ServoMotor motor = new ServoMotor();
                motor.Code = "SM-1"; motor.Manufacturer = "Maker"; motor.Description = "Servo one";
                motor.BaseSpeed = 3000; motor.BaseVolts = 400; motor.Icont = 4.2; motor.Poles = 8;
                motor.Ke = 98; motor.Kt = 1.6; motor.Inertia = 2.3; motor.Trated = 6.7;
                ((ABServo)motor.Feedback).Lines = 4096;
                ((ABServo)motor.Feedback).SupplyVolts = 5;
                motor.Feedback.Manufacturer = "Encoders Ltd";
                motor.Feedback.Code = "E-1";
                uint key = 0;
                Assert.True(library.AddMotor(motor, ref key));
                library.Save();

                ServoMotor read = (ServoMotor)new MotorDBReader(page, folder.File("UserDB.xml"), false).GetMotorByKey(key);
                Assert.Equal(new object[] { "SM-1", "Maker", "Servo one", 3000, 400, 4.2, 8, 98.0, 1.6, 2.3, 6.7 },
                    new object[] { read.Code, read.Manufacturer, read.Description, read.BaseSpeed, read.BaseVolts, read.Icont, read.Poles, read.Ke, read.Kt, read.Inertia, read.Trated });
                ABServo feedback = (ABServo)read.Feedback;
                Assert.Equal(new object[] { 4096, 5, "Encoders Ltd", "E-1" },
                    new object[] { feedback.Lines, feedback.SupplyVolts, feedback.Manufacturer, feedback.Code });
            }
        }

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
    }
}
