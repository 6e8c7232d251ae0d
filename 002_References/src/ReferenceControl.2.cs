/*
 * Declares the parameterless callback delegates and the enums that describe a drive's reference
 * setup: operating mode, direction polarity, position rigidity, analogue input range and type,
 * encoder source and encoder type. Every enum member is given an explicit integer.
 */
using CTSoftQuickSetup;
namespace References
{
    /// <summary>
    /// The delegates carry no arguments, so a handler must read the changed value from the control
    /// that raised it.
    /// </summary>
    public delegate void ChangeReferenceInput();
    public delegate void ChangeMode();
    public delegate void ChangeMinimumVelocity();
    public delegate void ChangeMaximumVelocity();
    public delegate void ChangeMaxRangeVelocity();
    public delegate void ChangeMinRangeVelocity();
    public delegate void ChangePresetVelocities();
    public delegate void ChangeDirectionPolarity();
    public delegate void ChangeVelocityOvershoot();
    public delegate void ChangeMinRangeTorque();
    public delegate void ChangeMaxRangeTorque();
    public delegate void ChangeRatioNumerator();
    public delegate void ChangeRatioDenominator();
    public delegate void ChangeInputRange();
    public delegate void ChangeNoOfPresetVelocities();
    public delegate void ChangePositionControl();
    public delegate void ChangeBipolar();
    public delegate void ChangeInputType();

    public enum DirectionPolarity
    {
        non_inverted = 0,
        inverted = 1
    }

    /// <summary>
    /// None is 0, so a default-initialised Mode means no reference mode is chosen.
    /// </summary>
    public enum Mode
    {
        None = 0,
        AnalogueVelocity = 1,
        PresetVelocity = 2,
        Torque =  3,
        PulseFollower = 4
       
   }

    public enum PositionControl
    {
        non_rigid = 0,
        rigid = 1
    }

    /// <summary>
    /// AnalogueTorqueRelationship maps range_10_10V to an input span of -100..100 percent and every
    /// other member to 0..100 percent.
    /// </summary>
    public enum InputRange
    {
        range_0_10V = 0,
        range_10_10V = 1,
        range_0_20mA = 2,
        range_20_0mA = 3,
        range_4_20mA = 4,
        range_20_4mA = 5
    }

    public enum InputType
    {
        type_voltage_single_ended = 0,
        type_voltage_differential = 1,
        type_current_loop = 2
    }

    /// <summary>
    /// Possible sources for the encoder reference. The value 0 means none is chosen.
    /// </summary>
    public enum EncoderReference
    {
        none = 0,
        drive_encoder = 1,
        option1_universal_encoder_plus = 2,
        option2_universal_encoder_plus = 3,
        option1_encoder_plus = 4,
        option2_encoder_plus = 5

    }

    /// <summary>
    /// The numbers run from 0 to 12 with no gaps.
    /// </summary>
    public enum EncoderType
    {
        Ab = 0,
        Fd = 1,
        Fr = 2,
        Ab_Servo = 3,
        Fd_Servo = 4,
        Fr_Servo = 5,
        SC = 6,
        SC_Hiper = 7, 
        EndAt = 8,
        SC_EndAt = 9,
        SSI = 10,
        SC_SSI = 11,
        SC_Servo = 12               
    }

}
