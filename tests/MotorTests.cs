/*
 * Checks that each of the three motor kinds keeps its values when serialized to a stream and read
 * back into a new object of the same kind. RoundTrip writes with code page 1252 into memory,
 * rewinds, and deserializes into an object made by ACMotor.Create. Fill sets the fields all kinds
 * share and AssertSame compares them, while each test adds and checks its own kind's fields. The
 * assembly attribute makes xunit run the test classes of this assembly one at a time.
 */
using System.IO;
using System.Text;
using MotorGrid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class MotorTests
    {
        /// <summary>
        /// The same encoding is used for writing and reading, so characters such as £, which code
        /// page 1252 holds in one byte, can come back unchanged.
        /// </summary>
        static T RoundTrip<T>(T motor, MotorType type) where T : ACMotor
        {
            MemoryStream memory = new MemoryStream();
            StreamWriter writer = new StreamWriter(memory, Encoding.GetEncoding(1252));
            motor.Serialize(writer, false);
            // Flush pushes the writer's buffered text into the MemoryStream; without it the reader
            // could see nothing or only part of the record.
            writer.Flush();
            // Rewinds so the reader starts from the first byte written.
            memory.Position = 0;
            // type must name the same kind as motor, or the cast to T below throws
            // InvalidCastException.
            ACMotor read = ACMotor.Create(type);
            read.Deserialize(new StreamReader(memory, Encoding.GetEncoding(1252)));
            return (T)read;
        }

        static void Fill(ACMotor motor)
        {
            // The texts include &, <, > and £, so special and non-ASCII characters have to survive
            // the round trip.
            motor.Code = "A&B <7> £";
            motor.Description = "Motor & drive <test> £12";
            motor.Manufacturer = "Maker & Co";
            motor.Poles = 8;
            motor.BaseSpeed = 3000;
            motor.MaxSpeed = 4500;
            motor.Power = 1.5;
            motor.Icont = 4.25;
            motor.Ipeak = 12.5;
            motor.BaseVolts = 400;
            motor.ThermTimeConst = 30.5;
            motor.StatorResistance = 1.25;
            motor.StatorInductance = 6.5;
        }

        /// <summary>
        /// Compares only the fields that Fill sets; each test checks its own kind's fields after
        /// calling this.
        /// </summary>
        static void AssertSame(ACMotor expected, ACMotor actual)
        {
            Assert.Equal(expected.Code, actual.Code);
            Assert.Equal(expected.Description, actual.Description);
            Assert.Equal(expected.Manufacturer, actual.Manufacturer);
            Assert.Equal(expected.Poles, actual.Poles);
            Assert.Equal(expected.BaseSpeed, actual.BaseSpeed);
            Assert.Equal(expected.MaxSpeed, actual.MaxSpeed);
            Assert.Equal(expected.Power, actual.Power);
            Assert.Equal(expected.Icont, actual.Icont);
            Assert.Equal(expected.Ipeak, actual.Ipeak);
            Assert.Equal(expected.BaseVolts, actual.BaseVolts);
            Assert.Equal(expected.ThermTimeConst, actual.ThermTimeConst);
            Assert.Equal(expected.StatorResistance, actual.StatorResistance);
            Assert.Equal(expected.StatorInductance, actual.StatorInductance);
        }

        [Fact]
        public void ServoMotorKeepsItsRatingsThroughSerialize()
        {
            ServoMotor motor = new ServoMotor();
            Fill(motor);
            motor.Trated = 4.5; motor.Tstall = 5.5; motor.Tpeak = 15; motor.Tcog = 0.05;
            motor.Inertia = 2.5; motor.Kt = 1.1; motor.Ke = 68.5;
            ServoMotor read = RoundTrip(motor, MotorType.servo);
            AssertSame(motor, read);
            // new[] infers double[] here, so 15 becomes 15.0 and can compare equal to Tpeak.
            Assert.Equal(new[] { 4.5, 5.5, 15, 0.05, 2.5, 1.1, 68.5 },
                new[] { read.Trated, read.Tstall, read.Tpeak, read.Tcog, read.Inertia, read.Kt, read.Ke });
        }

        [Fact]
        public void InductionMotorKeepsItsRatingsThroughSerialize()
        {
            InductionMotor motor = new InductionMotor();
            Fill(motor);
            motor.Frequency = 60;
            motor.PowerFactor = 0.85;
            InductionMotor read = RoundTrip(motor, MotorType.induction);
            AssertSame(motor, read);
            Assert.Equal(60, read.Frequency);
            Assert.Equal(0.85, read.PowerFactor);
        }

        [Fact]
        public void VectorMotorKeepsItsRatingsThroughSerialize()
        {
            VectorMotor motor = new VectorMotor();
            Fill(motor);
            motor.Frequency = 50;
            motor.PowerFactor = 0.8;
            VectorMotor read = RoundTrip(motor, MotorType.vector);
            AssertSame(motor, read);
            Assert.Equal(50, read.Frequency);
            Assert.Equal(0.8, read.PowerFactor);
        }
    }
}
