/*
 * Holds the common ratings of an AC motor and writes and reads them as XML text with one element
 * per line. Serialize emits an <ACMotor> block. It wraps that block in an XML prolog and a <Motor>
 * root only when called with derived false, so subclasses call the base with derived true and then
 * append their own block. Deserialize scans lines from the reader's current position up to
 * </ACMotor>, which lets a subclass go on reading its own block from the same reader. The Extract
 * helpers and Filter are the decode and encode pair for element text, and Create picks the
 * concrete subclass for a MotorType.
 */
using System;
using System.IO;

namespace MotorGrid
{
	/// <summary>
	/// The base class for AC Motors
	/// </summary>
	public class ACMotor :ICloneable
	{
		/// <summary>
		/// Written and read back as the &lt;Version&gt; element, but not copied by Copy.
		/// </summary>
		private string mVersion="V001";
		/// <summary>
		/// Held only in memory: it is not serialized, not deserialized and not copied by Copy.
		/// </summary>
		private int mgridIndex=0;
		private string mCode="";
		private bool mLocked=false;
		private string mManufacturer="";
		private int mPoles=0;
		private int mBaseSpeed=0;
		private int mMaxSpeed=0;
		private double mPower=0;
		private double mIcont=0;
		private double mThermTimeConst=0;
		private int mOverloadTime=0;
		private double mIpeak=0;
		private int mBaseVolts=0;
		private double mStatorResistance=0;
		private double mStatorInductance=0;
		private string mDescription="";

		/// <summary>
		/// Class constructor
		/// </summary>
		public ACMotor()
		{
		}

		/// <summary>
		/// Returns the text between the first '&gt;' and the next "&lt;/" after it, or an empty
		/// string if either is missing, then undoes the entity escapes that Filter applies.
		/// </summary>
		protected static string ExtractString(string str)
		{
			string ret="";
			int pos=str.IndexOf(">",0);
			if(pos>=0)
			{
				int end=str.IndexOf("</", pos);
				if(end>pos)
				{
					ret=str.Substring(pos+1, end-(pos+1));
					if(ret.Contains("&"))//decode escaped characters
					{
						string swap="";
						if(ret.Contains("&gt;"))
						{
							swap=ret.Replace("&gt;", ">");
							ret=swap;
						}
						if(ret.Contains("&lt;"))
						{
							swap=ret.Replace("&lt;", "<");
							ret=swap;
						}
						if(ret.Contains("&quot;"))
						{
							swap=ret.Replace("&quot;", "\"");
							ret=swap;
						}
						if(ret.Contains("&apos;"))
						{
							swap=ret.Replace("&apos;", "'");
							ret=swap;
						}
						if(ret.Contains("&gbp;"))
						{
							swap=ret.Replace("&gbp;", "£");
							ret=swap;
						}
						if(ret.Contains("&deg;"))
						{
							swap=ret.Replace("&deg;", "°");
							ret=swap;
						}
						if(ret.Contains("&sqr;"))
						{
							swap=ret.Replace("&sqr;", "²");
							ret=swap;
						}
						// "&amp;" is decoded last, so an escaped entity such as "&amp;gt;" comes
						// back as the literal text "&gt;" instead of being decoded twice into ">".
						if(ret.Contains("&amp;"))
						{
							swap=ret.Replace("&amp;", "&");
							ret=swap;
						}
					}
				}
			}
			return ret;
		}

		protected static string Filter(string text)
		{
			string ret="";
			
			// "&" must be escaped first: if it were done later, it would re-escape the ampersands
			// of the entities inserted by the replacements below.
			ret=text.Replace("&", "&amp;");
			text=ret;
			ret=text.Replace(">", "&gt;");
			text=ret;
			ret=text.Replace("<", "&lt;");
			text=ret;
			ret=text.Replace("\"", "&quot;");
			text=ret;
			ret=text.Replace("'", "&apos;");
			text=ret;
			// Curly quotes become "&apos;" and "µ" becomes "u", so ExtractString returns these
			// characters as a straight apostrophe and a plain "u" rather than as they were
			// written.
			ret=text.Replace("‘", "&apos;");
			text=ret;
			ret=text.Replace("’", "&apos;");
			text=ret;
			ret=text.Replace("£", "&gbp;");
			text=ret;
			ret=text.Replace("°", "&deg;");
			text=ret;
			ret=text.Replace("²", "&sqr;");
			text=ret;
			ret=text.Replace("µ", "u");
			text=ret;
			return text;
		}

		/// <summary>
		/// True only when the element text is exactly Boolean.TrueString ("True"), which is what
		/// bool.ToString writes in Serialize; any other text, including a different case, or a
		/// missing tag gives false.
		/// </summary>
		protected static bool ExtractBool(string str)
		{
			bool ret=false;
			int pos=str.IndexOf(">",0);
			if(pos>=0)
			{
				int end=str.IndexOf("</", pos);
				if(end>pos)
				{
					string value=str.Substring(pos+1, end-(pos+1));
					if(value.Equals(System.Boolean.TrueString))
						ret=true;
				}
			}
			return ret;
		}

		/// <summary>
		/// Parses with Convert.ToInt32, so an empty element or non-numeric text throws
		/// FormatException and a value outside the int range throws OverflowException; a line with
		/// no '&gt;' or no closing tag gives 0.
		/// </summary>
		protected static int ExtractInt(string str)
		{
			int ret=0;
			int pos=str.IndexOf(">",0);
			if(pos>=0)
			{
				int end=str.IndexOf("</", pos);
				if(end>pos)
				{
					string value=str.Substring(pos+1, end-(pos+1));
					ret=Convert.ToInt32(value);
				}
			}
			return ret;
		}

		protected static double ExtractDouble(string str)
		{
			double ret=0;
			int pos=str.IndexOf(">",0);
			if(pos>=0)
			{
				int end=str.IndexOf("</", pos);
				if(end>pos)
				{
					// Uses the en-GB number format, the same one Serialize writes with, so a value
					// such as 1.5 round-trips with '.' as the decimal separator whatever the
					// machine's culture.
					System.Globalization.CultureInfo ci=new System.Globalization.CultureInfo("en-GB", false);
					System.Globalization.NumberFormatInfo nf=ci.NumberFormat;
					string value=str.Substring(pos+1, end-(pos+1));
					ret=Convert.ToDouble(value, nf);
				}
			}
			return ret;
		}

		/// <summary>
		/// With derived false the output is a complete document: the prolog and the &lt;Motor&gt;
		/// root around the single &lt;ACMotor&gt; block. Subclasses pass true so they can open the
		/// root themselves and append their own block after this one inside it.
		/// </summary>
		public virtual void Serialize(StreamWriter stream, bool derived)
		{
			System.Globalization.CultureInfo ci=new System.Globalization.CultureInfo("en-GB", false);
			System.Globalization.NumberFormatInfo nf=ci.NumberFormat;
			if(!derived)
			{
				stream.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
				stream.WriteLine("<Motor>");
			}
			stream.WriteLine("  <ACMotor>");
			stream.WriteLine("    <Version>" + mVersion + "</Version>");
			// String fields go through Filter so that '<', '>' and '&' inside them cannot break
			// the line-by-line parsing in Deserialize.
			stream.WriteLine("    <Code>"+Filter(mCode)+"</Code>");
			stream.WriteLine("    <Locked>"+mLocked.ToString()+"</Locked>");
			stream.WriteLine("    <Manufacturer>"+Filter(mManufacturer)+"</Manufacturer>");
			stream.WriteLine("    <Poles>"+mPoles.ToString()+"</Poles>");
			stream.WriteLine("    <BaseSpeed>"+mBaseSpeed.ToString()+"</BaseSpeed>");
			stream.WriteLine("    <MaxSpeed>"+mMaxSpeed.ToString()+"</MaxSpeed>");
			stream.WriteLine("    <Power>"+mPower.ToString(nf)+"</Power>");
			stream.WriteLine("    <Icont>"+mIcont.ToString(nf)+"</Icont>");
			stream.WriteLine("    <ThermTimeConst>"+mThermTimeConst.ToString(nf)+"</ThermTimeConst>");
			stream.WriteLine("    <OverloadTime>"+mOverloadTime.ToString()+"</OverloadTime>");
			stream.WriteLine("    <Ipeak>"+mIpeak.ToString(nf)+"</Ipeak>");
			stream.WriteLine("    <BaseVolts>"+mBaseVolts.ToString()+"</BaseVolts>");
			stream.WriteLine("    <StatorResistance>"+mStatorResistance.ToString(nf)+"</StatorResistance>");
			stream.WriteLine("    <StatorInductance>"+mStatorInductance.ToString(nf)+"</StatorInductance>");
			stream.WriteLine("    <Description>"+Filter(mDescription)+"</Description>");
			stream.WriteLine("  </ACMotor>");
			if(!derived)
			{
				stream.WriteLine("</Motor>");
			}
		}

		/// <summary>
		/// Ignores every line until one contains &lt;ACMotor&gt;, then sets the field whose tag
		/// appears in each line, so each element must sit on its own line. It stops just after
		/// &lt;/ACMotor&gt; or at the end of the stream, leaving the reader positioned for a
		/// subclass block. Unlisted tags are skipped, and fields with no matching line keep their
		/// current values.
		/// </summary>
		public virtual void Deserialize(StreamReader stream)
		{
			bool more=!stream.EndOfStream;
			bool start=false;

			while(more)
			{
				string str=stream.ReadLine();//trim take up much time, do not!
				if(start==false)
				{
					if(str.IndexOf("<ACMotor>")>=0)
					{
						start=true;
					}
				}
				else
				{
					if(str.IndexOf("<Version>")!=-1)
					{
						mVersion=ExtractString(str);
					}
					else if(str.IndexOf("<Code>")!=-1)
					{
						mCode=ExtractString(str);
					}
					else if(str.IndexOf("<Manufacturer>")!=-1)
					{
						mManufacturer=ExtractString(str);
					}
					else if(str.IndexOf("<Description>")>=0)
					{
						mDescription=ExtractString(str);
					}
					else if(str.IndexOf("<Locked>")!=-1)
					{
						mLocked=ExtractBool(str);
					}
					else if(str.IndexOf("<Poles>")!=-1)
					{
						mPoles=ExtractInt(str);
					}
					else if(str.IndexOf("<BaseSpeed>")!=-1)
					{
						mBaseSpeed=ExtractInt(str);
					}
					else if(str.IndexOf("<MaxSpeed>")!=-1)
					{
						mMaxSpeed=ExtractInt(str);
					}
					else if(str.IndexOf("<OverloadTime>")!=-1)
					{
						mOverloadTime=ExtractInt(str);
					}
					else if(str.IndexOf("<BaseVolts>")!=-1)
					{
						mBaseVolts=ExtractInt(str);
					}
					else if(str.IndexOf("<Power>")!=-1)
					{
						mPower=ExtractDouble(str);
					}
					else if(str.IndexOf("<Icont>")!=-1)
					{
						mIcont=ExtractDouble(str);
					}
					else if(str.IndexOf("<ThermTimeConst>")!=-1)
					{
						mThermTimeConst=ExtractDouble(str);
					}
					else if(str.IndexOf("<Ipeak>")!=-1)
					{
						mIpeak=ExtractDouble(str);
					}
					else if(str.IndexOf("<StatorResistance>")!=-1)
					{
						mStatorResistance=ExtractDouble(str);
					}
					else if(str.IndexOf("<StatorInductance>")!=-1)
					{
						mStatorInductance=ExtractDouble(str);
					}
					else if(str.IndexOf("</ACMotor>")!=-1)
					{
						start=false;
						more=false;
					}
				}
				// EndOfStream is checked after every read, so ReadLine is never called past the
				// end.
				if(stream.EndOfStream==true)
					more=false;
			}
		}

		/// <summary>
		/// A shallow copy is enough at this level because every field is a value type or an
		/// immutable string.
		/// </summary>
		public virtual object Clone()
		{
			ACMotor nm=(ACMotor)this.MemberwiseClone();
			return nm;
		}

		/// <summary>
		/// Copies the rated values from a but keeps this object's version and GridIndex; a null
		/// argument or this object itself is ignored.
		/// </summary>
		public virtual void Copy(ACMotor a)
		{
			if(a!=null && a!=this)
			{
        this.Code=a.Code;
				this.Locked=a.Locked;
        this.Manufacturer=a.Manufacturer;
        this.Poles=a.Poles;
        this.BaseSpeed=a.BaseSpeed;
        this.MaxSpeed=a.MaxSpeed;
        this.Power=a.Power;
        this.Icont=a.Icont;
        this.Ipeak=a.Ipeak;
        this.BaseVolts=a.BaseVolts;
				this.ThermTimeConst=a.ThermTimeConst;
				this.StatorResistance=a.StatorResistance;
				this.StatorInductance=a.StatorInductance;
				this.Description=a.Description;
			}
		}

		/// <summary>
		/// Returns null for any MotorType other than the three handled here.
		/// </summary>
		public static ACMotor Create(MotorType type)
		{
			ACMotor m=null;
			switch(type)
			{
				case MotorType.induction :
					m=new InductionMotor();
					break;
				case MotorType.vector :
					m=new VectorMotor();
					break;
				case MotorType.servo :
					m=new ServoMotor();
					break;
			}
			return m;
		}

		/// <summary>
		/// Recognises short keys such as "ICont", "Desc" or "Lock", which differ from the property
		/// names, plus "Index"; subclasses extend the set by calling this first.
		/// </summary>
		public virtual bool IsProperty(string name)
		{
			bool ret=false;
			switch(name)
			{
				case "Manufacturer":
				case "Code":
				case "Desc":
				case "Poles":
				case "MaxSpeed":
				case "ICont":
				case "Imax":
				case "OLTime":
				case "TTC":
				case "R":
				case "L":
				case "Voltage":
				case "Speed":
				case "Power":
				case "Lock":
					ret=true;
					break;
				case "Index":
					ret=true;
					break;
			}
			return ret;
		}

		/// <summary>
		/// Joins the set values with ", ", skipping empty strings and numbers of zero or less. For
		/// example, Manufacturer "X", an empty Code, 4 poles and power 1.5 give "X, 4 Pole, 1.5kW".
		/// Numbers use the current culture, unlike Serialize, and Manufacturer and Code must not be
		/// null.
		/// </summary>
		public override string ToString()
		{
			string ret="";
			if(Manufacturer.Length>0)
			{
				if(ret.Length>0)
				{
					ret=ret+", ";
				}
				ret=ret+Manufacturer;
			}
			if(Code.Length>0)
			{
				if(ret.Length>0)
				{
					ret=ret+", ";
				}
				ret=ret+Code;
			}
			if(Poles>0)
			{
				if(ret.Length>0)
				{
					ret=ret+", ";
				}
				ret=ret+Poles.ToString()+" Pole";
			}
			if(Power>0)
			{
				if(ret.Length>0)
				{
					ret=ret+", ";
				}
				ret=ret+Power.ToString()+"kW";
				}

			if(Icont>0)
			{
				if(ret.Length>0)
				{
					ret=ret+", ";
				}
				ret=ret+Icont.ToString()+"A";
			}
			if(BaseVolts>0)
			{
				if(ret.Length>0)
				{
					ret=ret+", ";
				}
				ret=ret+BaseVolts.ToString()+"V";
			}
			return ret;
		}

		public int GridIndex
		{
			set{mgridIndex=value;}
			get{return mgridIndex;}
		}
		public string Code
		{
			set{mCode=value;}
			get{return mCode;}
		}
		public bool Locked
		{
			set{mLocked=value;}
			get{return mLocked;}
		}
		public string Manufacturer
		{
			set{mManufacturer=value;}
			get{return mManufacturer;}
		}
		public int Poles
		{
			set{mPoles=value;}
			get{return mPoles;}
		}
		public int BaseSpeed
		{
			set{mBaseSpeed=value;}
			get{return mBaseSpeed;}
		}
		public int MaxSpeed
		{
			set{mMaxSpeed=value;}
			get{return mMaxSpeed;}
		}
		public double Power
		{
			set{mPower=value;}
			get{return mPower;}
		}
		public double Icont
		{
			set{mIcont=value;}
			get{return mIcont;}
		}
		public double Ipeak
		{
			set{mIpeak=value;}
			get{return mIpeak;}
		}
		public int BaseVolts
		{
			set{mBaseVolts=value;}
			get{return mBaseVolts;}
		}
		public double ThermTimeConst
		{
			set{mThermTimeConst=value;}
			get{return mThermTimeConst;}
		}
		public double StatorResistance
		{
			set{mStatorResistance=value;}
			get{return mStatorResistance;}
		}
		public double StatorInductance
		{
			set{mStatorInductance=value;}
			get{return mStatorInductance;}
		}
		public string Description
		{
			set{mDescription=value;}
			get{return mDescription;}
		}
	}
}
