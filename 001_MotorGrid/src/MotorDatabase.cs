using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;

namespace MotorGrid
{
    public enum MotorType
    {
        motor,
        induction,
        vector,
        servo
    };

    /// <summary>
    /// Holds one band's limits; nothing in this type or in SelectionBands.Range assigns centre, so
    /// it stays 0 unless a caller sets it.
    /// </summary>
    public struct MinMax
    {
        public double max;
        public double centre;
        public double min;

        /// <summary>
        /// Both ends are inclusive, so a value equal to one band's max is also in range for the
        /// next band built by Range, whose min is the same number.
        /// </summary>
        public bool inRange(double val)
        {
            return ((val >= min) && (val <= max));
        }
    }

    public class SelectionBands
    {
        public enum Bands
        {
            E6 = 6, E12 = 12, E24 = 24, E48 = 48, E96 = 96
        };

        // Compute band limits
        public static MinMax[] Range(double start, double interval, int number)
        {
            // Builds number consecutive bands of equal width from start upward; for example start
            // 0, interval 10, number 3 gives 0–10, 10–20 and 20–30; number 0 returns an empty
            // array and a negative number throws when the array is allocated.
            MinMax[] result = new MinMax[number];
            for (int i = 0; i < number; i++)
            {
                result[i].min = start;
                result[i].max = start + interval;
                // Advancing start after each band makes the next band's min equal this band's max,
                // so the bands leave no gaps.
                start += interval;
            }
            return result;
        }
    }

    public class FBDevice:
         ICloneable
    {
        private string mCode = "";
        private string mManufacturer = "";

        /// <summary>
        /// MemberwiseClone makes a shallow copy whose runtime type is the derived type, so subclass
        /// fields are copied too.
        /// </summary>
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }

        // copy all the properties and fields from the object in parameter a
        public void Copy(FBDevice a)
        {
            // Skips a null source and copying onto itself; otherwise assigns through the
            // properties.
            if ((a != null) && (a != this))
            {
                Code = a.Code;
                Manufacturer = a.Manufacturer;
            }
        }

        public string Code
        {
            get
            {
                return mCode;
            }
            set
            {
                mCode = value;
            }
        }
        public string Manufacturer
        {
            get
            {
                return mManufacturer;
            }
            set
            {
                mManufacturer = value;
            }
        }

    }

    public class Encoder:
        FBDevice,
        ICloneable
    {
        private int mLines;
        private int mSupplyVolts;

        public override object Clone()
        {
            return this.MemberwiseClone();
        }

        // copy all the properties and fields from the object in parameter a
        public void Copy(Encoder a)
        {
            if ((a != null) && (a != this))
            {
                // Copies Code and Manufacturer first, then the encoder's own values.
                base.Copy(a);
                Lines = a.Lines;
                SupplyVolts = a.SupplyVolts;
            }
        }

        public int Lines
        {
            get
            {
                return mLines;
            }
            set
            {
                mLines = value;
            }
        }
        public int SupplyVolts
        {
            get
            {
                return mSupplyVolts;
            }
            set
            {
                mSupplyVolts = value;
            }
        }
    }

    public class Resolver : 
        FBDevice,
        ICloneable
    {
        public enum equivLines
        { _256 = 256, _1024 = 1024, _4096 = 4096}

        public enum excitations { _3to1, _2to1 };
        public enum poles { _2pole, _4pole, _6Pole, _8pole }

        /// <summary>
        /// New resolvers start at 256 equivalent lines, 2:1 excitation and two poles until these
        /// are set.
        /// </summary>
        private equivLines mLines = equivLines._256;
        private excitations mExcitation = excitations._2to1;
        private poles mPole = poles._2pole;

        public override object Clone()
        {
            return this.MemberwiseClone();
        }

        // copy all the properties and fields from the object in parameter a
        public void Copy(Resolver a)
        {
            if ((a != null) && (a != this))
            {
                base.Copy(a);
                Lines = a.Lines;
                Excitation = a.Excitation;
                Pole = a.Pole;
            }
        }

        public equivLines Lines
        {
            get
            {
                return mLines;
            }
            set
            {
                mLines = value;
            }
        }

        /// <summary>
        /// Casts the enum to its numeric value, so _1024 yields 1024.
        /// </summary>
        public int intLines
        {
            get
            {
                return (int)mLines;
            }
        }

        /// <summary>
        /// excitations has no explicit values, so a cast to int gives its position (0 or 1), not a
        /// ratio.
        /// </summary>
        public excitations Excitation
        {
            get
            {
                return mExcitation;
            }
            set
            {
                mExcitation = value;
            }
        }

        /// <summary>
        /// poles also has no explicit values, so a cast gives 0 to 3 rather than the pole count.
        /// </summary>
        public poles Pole
        {
            get
            {
                return mPole;
            }
            set
            {
                mPole = value;
            }
        }

    }

    public class ABServo :
        Encoder,
        ICloneable
    {
        public override object Clone()
        {
            return this.MemberwiseClone();
        }

        // copy all the properties and fields from the object in parameter a
        public void Copy(ABServo a)
        {
            if ((a != null) && (a != this))
            {
                // ABServo adds no fields, so the Encoder copy covers everything it holds.
                base.Copy(a);
            }
        }

    }

    public class AB :
        Encoder,
        ICloneable
    {
        public override object Clone()
        {
            return this.MemberwiseClone();
        }

        // copy all the properties and fields from the object in parameter a
        public void Copy(AB a)
        {
            if ((a != null) && (a != this))
            {
                // AB adds no fields either, so this only delegates to the Encoder copy.
                base.Copy(a);
            }
        }
    }
}
