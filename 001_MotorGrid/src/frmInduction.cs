/*
 * Edits an induction motor's identity, ratings and stator tuning values in a fixed dialog. The
 * constructor stores the given motor, Load copies its fields into the text boxes and spinners, and
 * OK writes every control back into that same object before closing. If no motor was given, OK
 * writes into a new one instead. Callers read the edited motor back through Motor once the dialog
 * returns, and Cancel leaves it untouched.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MotorGrid
{
    public partial class frmInduction : Form
    {
        /// <summary>
        /// Null from construction until OK creates one whenever the constructor received null or a
        /// motor that is not an InductionMotor.
        /// </summary>
        private InductionMotor mMotor;

        public ACMotor Motor
        {
            get { return mMotor; }
            // A motor that is not an InductionMotor leaves mMotor null, so Load keeps the designer
            // defaults and OK writes the edits into a new InductionMotor.
            set { mMotor = value as InductionMotor; }
        }

        public frmInduction(ACMotor motor)
        {
            InitializeComponent();
            this.Motor = motor;
        }

        private void frmInduction_Load(object sender, EventArgs e)
        {
            if (mMotor != null)
            {
                this.txtMotCode.Text = mMotor.Code;
                this.txtMotManu.Text = mMotor.Manufacturer;
                this.txtMotDesc.Text = mMotor.Description;
                // Assigning a NumericUpDown value outside its Minimum to Maximum range throws, so
                // a stored motor exceeding the designer limits, such as a power factor above 1,
                // fails to load here.
                this.spnBaseFreq.Value = mMotor.Frequency;
                this.spnBaseSpeed.Value = mMotor.BaseSpeed;
                this.spnBaseVolts.Value = mMotor.BaseVolts;
                this.spnCurrent.Value = (decimal)mMotor.Icont;
                this.spnInductance.Value = (decimal)mMotor.StatorInductance;
                this.spnMaxSpeed.Value = mMotor.MaxSpeed;
                this.spnPeakCurrent.Value = (decimal)mMotor.Ipeak;
                this.spnPoles.Value = mMotor.Poles;
                this.spnPower.Value = (decimal)mMotor.Power;
                this.spnPowerFactor.Value = (decimal)mMotor.PowerFactor;
                this.spnResistance.Value = (decimal)mMotor.StatorResistance;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (mMotor == null)
            {
                mMotor = new InductionMotor();
            }
            mMotor.Code = this.txtMotCode.Text;
            mMotor.Manufacturer = this.txtMotManu.Text;
            mMotor.Description = this.txtMotDesc.Text;
            mMotor.Frequency = (int)this.spnBaseFreq.Value;
            mMotor.BaseSpeed = (int)this.spnBaseSpeed.Value;
            mMotor.BaseVolts = (int)this.spnBaseVolts.Value;
            mMotor.Icont = (double)this.spnCurrent.Value;
            mMotor.StatorInductance = (double)this.spnInductance.Value;
            mMotor.MaxSpeed = (int)this.spnMaxSpeed.Value;
            mMotor.Ipeak = (double)this.spnPeakCurrent.Value;
            mMotor.Poles = (int)this.spnPoles.Value;
            mMotor.Power = (double)this.spnPower.Value;
            mMotor.PowerFactor = (double)this.spnPowerFactor.Value;
            mMotor.StatorResistance = (double)this.spnResistance.Value;

            // ShowDialog returns this result, telling the caller that Motor now holds the edited
            // values.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
