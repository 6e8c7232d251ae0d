/*
 * Adds a supply frequency and a power factor to a closed-loop motor, and carries them through
 * line-based XML text, cloning, copying and display. Serialize writes the base section and then
 * its own block. It adds the XML header and the Motor root only when it is the outermost caller.
 * Deserialize lets the base read first, then scans the same reader for its own block.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace MotorGrid {
    public class VectorMotor : ClosedLoopMotor {

        public VectorMotor()
            : base() {
        }

        private string mVersion = "V001";
        private int mFreq;
        private double mPowerFactor;

        public override void Serialize(StreamWriter stream, bool derived) {
            // The en-GB format keeps the decimal separator a period, so a power factor of 0.85 is
            // written as "0.85" whatever the machine culture.
            CultureInfo EnGB = new CultureInfo("en-GB", false);
            NumberFormatInfo nfi = EnGB.NumberFormat;

            // derived is true when a subclass has already written the header and root, and will
            // close the root itself.
            if (!derived) {
                stream.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                stream.WriteLine("<Motor>");
            }
            // Passing true makes the base write only its own section inside this root.
            base.Serialize(stream, true);
            stream.WriteLine("  <VectorMotor>");
            stream.WriteLine("    <Version>" + mVersion + "</Version>");
            stream.WriteLine("    <Freq>" + mFreq.ToString() + "</Freq>");
            stream.WriteLine("    <PowerFactor>" + mPowerFactor.ToString(nfi) + "</PowerFactor>");
            stream.WriteLine("  </VectorMotor>");
            if (!derived) {
                stream.WriteLine("</Motor>");
            }
        }

        public override void Deserialize(StreamReader stream) {
            bool Reading;
            bool Incrire=false;
            String str;

            // Both classes share one reader position, so the base must consume its lines before
            // this loop starts scanning.
            base.Deserialize(stream);
            Reading = !stream.EndOfStream;
            while (Reading) {
                str = stream.ReadLine();
                // Lines before the opening tag are skipped; Incrire marks being inside this block.
                if (!Incrire) {
                    if (str.IndexOf("<VectorMotor>") >= 0) {
                        Incrire = true;
                    }
                } else {
                    if (str.IndexOf("<Version>") >= 0) {
                        mVersion = ExtractString(str);
                    } else if (str.IndexOf("<Freq>") >= 0) {
                        mFreq = ExtractInt(str);
                    } else if (str.IndexOf("<PowerFactor>") >= 0) {
                        mPowerFactor = ExtractDouble(str);
                    } else if (str.IndexOf("</VectorMotor>") >= 0) {
                        Incrire = false;
                        Reading = false;
                    }
                }
                // If the closing tag never appears, reading ends at end of stream and any field
                // not found keeps its previous value.
                if (stream.EndOfStream) {
                    Reading = false;
                }
            }
        }

        public override Object Clone() {
            VectorMotor result;

            result = (VectorMotor)this.MemberwiseClone();
            // MemberwiseClone shares the Feedback reference, so it is cloned to give the copy its
            // own device.
            result.Feedback = (FBDevice)Feedback.Clone();
            return result;
        }

        public override void Copy(ACMotor MotorOrig) {

            // A null source or copying onto itself does nothing.
            if (MotorOrig == null || (object)MotorOrig == (object)this) {
                return;
            }
            base.Copy(MotorOrig);
            // The source must be a VectorMotor or the cast throws InvalidCastException.
            this.Frequency = ((VectorMotor)MotorOrig).Frequency;
            this.PowerFactor = ((VectorMotor)MotorOrig).PowerFactor;
        }

        public override bool IsProperty(string name) {
            bool result = false;

            result = base.IsProperty(name);
            if (!result) {
                switch (name) {
                    case "Freq":
                    case "PF": {
                            result = true;
                            break;
                        }
                }
            }
            return result;
        }

        public override String ToString() {
            String result;

            result = MotorGrid.Properties.Resources.VectorMotor + ": ";
            result += base.ToString();
            if (result.Length > 0) {
                result += ", ";
            }
            // Unlike Serialize, this uses the current culture's number format.
            result += "pf " + PowerFactor.ToString();
            return result;
        }
        
        public int Frequency {
            get {
                return (mFreq);
            }
            set {
                mFreq = value;
            }
        }

        public double PowerFactor {
            get {
                return mPowerFactor;
            }
            set {
                mPowerFactor = value;
            }
        }

    }
}
