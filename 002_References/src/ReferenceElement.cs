using System;

namespace References
{
	/// <summary>
	/// Class defining a reference element.
	/// </summary>
	public class ReferenceElement
	{
		private EncoderType m_type;									// reference element type
		/// <summary>
		/// The only constructor always overwrites this default.
		/// </summary>
		private EncoderReference m_element = EncoderReference.drive_encoder;	// reference element

		/// <summary>
		/// Constructor for a reference element.
		/// </summary>
		/// <param name="element">reference element</param>
		/// <param name="type">reference element type</param>
		public ReferenceElement(EncoderReference element, EncoderType type)
		{
			m_element = element;
			m_type = type;
		}

		/// <summary>
		/// Method to get the reference element.
		/// </summary>
		public EncoderReference Element
		{
			get
			{
				// return reference element value
				return m_element;
			}
		}

		/// <summary>
		/// Method to get the reference type.
		/// </summary>
		public EncoderType Type
		{
			get
			{
				// return reference element type
				return m_type;
			}
		}

		/// <summary>
		/// Method to get the element as a string.
		/// </summary>
		public override string ToString()
		{
			// This is the fallback text for any element without a case below. A new
			// EncoderReference value needs a case here, or it is shown as an error.
			string text = Properties.Resources.Error;

			switch( m_element )
			{
				case EncoderReference.none:
				{
					// nothing
					text = Properties.Resources.NoneAvailable;
					break;
				}

				case EncoderReference.drive_encoder:
				{
					// drive encoder
					text = Properties.Resources.DriveEncoder;
					break;
				}

				case EncoderReference.option1_universal_encoder_plus:
				{
					// universal option 1
					text = Properties.Resources.SMUniversalEncoderPlus + "1)";
					// Both option slots share one resource string. The slot number and a closing
					// bracket are appended to it.
					break;
				}
						
				case EncoderReference.option2_universal_encoder_plus:
				{
					// universal option 2
					text = Properties.Resources.SMUniversalEncoderPlus + "2)";
					break;
				}
						
				case EncoderReference.option1_encoder_plus:
				{
					// option 1
					text = Properties.Resources.SMEncoderPlus + "1)";
					break;
				}
						
				case EncoderReference.option2_encoder_plus:
				{
					// option 2
					text = Properties.Resources.SMEncoderPlus + "2)";
					break;
				}
			}

			return text;
		}
	}
}
