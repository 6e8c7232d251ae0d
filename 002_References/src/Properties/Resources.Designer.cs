namespace References.Properties
{
	/// <summary>
	/// Strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{
		}

		/// <summary>
		/// Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("References.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// Overrides the current thread's CurrentUICulture property for all
		/// resource lookups using this strongly typed resource class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string AnalogueConnecionsP4
		{
			get { return ResourceManager.GetString("AnalogueConnecionsP4", resourceCulture); }
		}

		internal static string AnalogueConnectionsP3
		{
			get { return ResourceManager.GetString("AnalogueConnectionsP3", resourceCulture); }
		}

		internal static string AnalogueInputP1
		{
			get { return ResourceManager.GetString("AnalogueInputP1", resourceCulture); }
		}

		internal static string AnalogueRefTerms
		{
			get { return ResourceManager.GetString("AnalogueRefTerms", resourceCulture); }
		}

		internal static string AnalogueTorqueP2
		{
			get { return ResourceManager.GetString("AnalogueTorqueP2", resourceCulture); }
		}

		internal static string AnalogueVelecityP3
		{
			get { return ResourceManager.GetString("AnalogueVelecityP3", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap AnalogueVelocity1
		{
			get
			{
				object obj = ResourceManager.GetObject("AnalogueVelocity1", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static string Bit0Preset
		{
			get { return ResourceManager.GetString("Bit0Preset", resourceCulture); }
		}

		internal static string Bit10Preset
		{
			get { return ResourceManager.GetString("Bit10Preset", resourceCulture); }
		}

		internal static string Bit210Preset
		{
			get { return ResourceManager.GetString("Bit210Preset", resourceCulture); }
		}

		internal static string ClickCancel
		{
			get { return ResourceManager.GetString("ClickCancel", resourceCulture); }
		}

		internal static string ClickDone
		{
			get { return ResourceManager.GetString("ClickDone", resourceCulture); }
		}

		internal static string ClickNext
		{
			get { return ResourceManager.GetString("ClickNext", resourceCulture); }
		}

		internal static string CommsError
		{
			get { return ResourceManager.GetString("CommsError", resourceCulture); }
		}

		internal static string ConnectTo
		{
			get { return ResourceManager.GetString("ConnectTo", resourceCulture); }
		}

		internal static string Current
		{
			get { return ResourceManager.GetString("Current", resourceCulture); }
		}

		internal static string CurrentLoopInput
		{
			get { return ResourceManager.GetString("CurrentLoopInput", resourceCulture); }
		}

		internal static string DifferentialInput
		{
			get { return ResourceManager.GetString("DifferentialInput", resourceCulture); }
		}

		internal static string DiffInputInv
		{
			get { return ResourceManager.GetString("DiffInputInv", resourceCulture); }
		}

		internal static string DiffInputNonInv
		{
			get { return ResourceManager.GetString("DiffInputNonInv", resourceCulture); }
		}

		internal static string DigitalConnectionsP3
		{
			get { return ResourceManager.GetString("DigitalConnectionsP3", resourceCulture); }
		}

		internal static string DigitalInput
		{
			get { return ResourceManager.GetString("DigitalInput", resourceCulture); }
		}

		internal static string DigitalInputsToControl
		{
			get { return ResourceManager.GetString("DigitalInputsToControl", resourceCulture); }
		}

		internal static string DigitalRefTerms
		{
			get { return ResourceManager.GetString("DigitalRefTerms", resourceCulture); }
		}

		internal static string DriveDTypeConnector
		{
			get { return ResourceManager.GetString("DriveDTypeConnector", resourceCulture); }
		}

		internal static string DriveEncoder
		{
			get { return ResourceManager.GetString("DriveEncoder", resourceCulture); }
		}

		internal static string DriveEncoderType
		{
			get { return ResourceManager.GetString("DriveEncoderType", resourceCulture); }
		}

		internal static string DTypePins
		{
			get { return ResourceManager.GetString("DTypePins", resourceCulture); }
		}

		internal static string EncoderConnectionsP3
		{
			get { return ResourceManager.GetString("EncoderConnectionsP3", resourceCulture); }
		}

		internal static string EncoderType
		{
			get { return ResourceManager.GetString("EncoderType", resourceCulture); }
		}

		internal static string EndP4
		{
			get { return ResourceManager.GetString("EndP4", resourceCulture); }
		}

		internal static string EndP5
		{
			get { return ResourceManager.GetString("EndP5", resourceCulture); }
		}

		internal static string Error
		{
			get { return ResourceManager.GetString("Error", resourceCulture); }
		}

		internal static string ILoopBurden
		{
			get { return ResourceManager.GetString("ILoopBurden", resourceCulture); }
		}

		internal static string Input
		{
			get { return ResourceManager.GetString("Input", resourceCulture); }
		}

		internal static string Invalid
		{
			get { return ResourceManager.GetString("Invalid", resourceCulture); }
		}

		internal static string Inverted
		{
			get { return ResourceManager.GetString("Inverted", resourceCulture); }
		}

		internal static string IsolationWarning
		{
			get { return ResourceManager.GetString("IsolationWarning", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap knob_32_hot
		{
			get
			{
				object obj = ResourceManager.GetObject("knob_32_hot", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static string NoneAvailable
		{
			get { return ResourceManager.GetString("NoneAvailable", resourceCulture); }
		}

		internal static string NonInverted
		{
			get { return ResourceManager.GetString("NonInverted", resourceCulture); }
		}

		internal static string NonRigid
		{
			get { return ResourceManager.GetString("NonRigid", resourceCulture); }
		}

		internal static string NotConnectedInternally
		{
			get { return ResourceManager.GetString("NotConnectedInternally", resourceCulture); }
		}

		internal static string NotSupported
		{
			get { return ResourceManager.GetString("NotSupported", resourceCulture); }
		}

		internal static string OtherTerms
		{
			get { return ResourceManager.GetString("OtherTerms", resourceCulture); }
		}

		internal static string Output
		{
			get { return ResourceManager.GetString("Output", resourceCulture); }
		}

		internal static string Param
		{
			get { return ResourceManager.GetString("Param", resourceCulture); }
		}

		internal static string PercentageMaxTorque
		{
			get { return ResourceManager.GetString("PercentageMaxTorque", resourceCulture); }
		}

		internal static string PL1Connector
		{
			get { return ResourceManager.GetString("PL1Connector", resourceCulture); }
		}

		internal static string PL1SK2Connector
		{
			get { return ResourceManager.GetString("PL1SK2Connector", resourceCulture); }
		}

		internal static string PL1Terminals
		{
			get { return ResourceManager.GetString("PL1Terminals", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap PresetVelocity
		{
			get
			{
				object obj = ResourceManager.GetObject("PresetVelocity", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static string PreVelocities
		{
			get { return ResourceManager.GetString("PreVelocities", resourceCulture); }
		}

		internal static string PreVelocity
		{
			get { return ResourceManager.GetString("PreVelocity", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap PulseFollower
		{
			get
			{
				object obj = ResourceManager.GetObject("PulseFollower", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static string PulseFollowerP2
		{
			get { return ResourceManager.GetString("PulseFollowerP2", resourceCulture); }
		}

		internal static string Range0to10V
		{
			get { return ResourceManager.GetString("Range0to10V", resourceCulture); }
		}

		internal static string Range0to20mA
		{
			get { return ResourceManager.GetString("Range0to20mA", resourceCulture); }
		}

		internal static string Range10to10V
		{
			get { return ResourceManager.GetString("Range10to10V", resourceCulture); }
		}

		internal static string Range20to0mA
		{
			get { return ResourceManager.GetString("Range20to0mA", resourceCulture); }
		}

		internal static string Range20to4mA
		{
			get { return ResourceManager.GetString("Range20to4mA", resourceCulture); }
		}

		internal static string Range4to20mA
		{
			get { return ResourceManager.GetString("Range4to20mA", resourceCulture); }
		}

		internal static string ReadFailure
		{
			get { return ResourceManager.GetString("ReadFailure", resourceCulture); }
		}

		internal static string ReferenceInput
		{
			get { return ResourceManager.GetString("ReferenceInput", resourceCulture); }
		}

		internal static string ReferenceInputsP1
		{
			get { return ResourceManager.GetString("ReferenceInputsP1", resourceCulture); }
		}

		internal static string ReferenceOutput
		{
			get { return ResourceManager.GetString("ReferenceOutput", resourceCulture); }
		}

		internal static string References
		{
			get { return ResourceManager.GetString("References", resourceCulture); }
		}

		internal static string Rigid
		{
			get { return ResourceManager.GetString("Rigid", resourceCulture); }
		}

		internal static string SingleEndedInput
		{
			get { return ResourceManager.GetString("SingleEndedInput", resourceCulture); }
		}

		internal static string SK2Pins
		{
			get { return ResourceManager.GetString("SK2Pins", resourceCulture); }
		}

		internal static string SMEncoderPlus
		{
			get { return ResourceManager.GetString("SMEncoderPlus", resourceCulture); }
		}

		internal static string SMUniversalEncoderPlus
		{
			get { return ResourceManager.GetString("SMUniversalEncoderPlus", resourceCulture); }
		}

		internal static string SubPageTitle
		{
			get { return ResourceManager.GetString("SubPageTitle", resourceCulture); }
		}

		internal static string TooLarge
		{
			get { return ResourceManager.GetString("TooLarge", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap Torque
		{
			get
			{
				object obj = ResourceManager.GetObject("Torque", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static string TorqueAt
		{
			get { return ResourceManager.GetString("TorqueAt", resourceCulture); }
		}

		internal static string Underline
		{
			get { return ResourceManager.GetString("Underline", resourceCulture); }
		}

		internal static string VelocityAt
		{
			get { return ResourceManager.GetString("VelocityAt", resourceCulture); }
		}

		internal static string VelocityPresetsP2
		{
			get { return ResourceManager.GetString("VelocityPresetsP2", resourceCulture); }
		}

		internal static string VelocityRangeP1
		{
			get { return ResourceManager.GetString("VelocityRangeP1", resourceCulture); }
		}

		internal static string VelocityRangeP2
		{
			get { return ResourceManager.GetString("VelocityRangeP2", resourceCulture); }
		}

		internal static string VoltDifferential
		{
			get { return ResourceManager.GetString("VoltDifferential", resourceCulture); }
		}

		internal static string VoltSingleEnded
		{
			get { return ResourceManager.GetString("VoltSingleEnded", resourceCulture); }
		}

		internal static string WriteFailure
		{
			get { return ResourceManager.GetString("WriteFailure", resourceCulture); }
		}
	}
}
