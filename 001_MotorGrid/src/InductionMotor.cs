/*
 * Extends the AC motor base with a frequency and a power factor, stored in an <InductionMotor>
 * block that follows the <ACMotor> block inside the same <Motor> root. Deserialize relies on the
 * base reading through </ACMotor> first, then picks up its own block from the same reader.
 */
using System;

namespace MotorGrid
{
	/// <summary>
	/// Represent an induction motor with constant Volts\Hz.
	/// </summary>
	public class InductionMotor :ACMotor
	{
		private string mVersion="V001";
		private int mFreq=0;
		private double mPowerFactor=0;

		public InductionMotor()
			: base()
		{
		}

		public override void Serialize(System.IO.StreamWriter stream, bool derived)
		{
			System.Globalization.CultureInfo ci=new System.Globalization.CultureInfo("en-GB", false);
			System.Globalization.NumberFormatInfo nf=ci.NumberFormat;
			if(!derived)
			{
				stream.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
				stream.WriteLine("<Motor>");
			}
			base.Serialize(stream, true);
			stream.WriteLine("  <InductionMotor>");
			stream.WriteLine("    <Version>" + mVersion + "</Version>");
			stream.WriteLine("    <Freq>"+mFreq.ToString()+"</Freq>");
			// Written in the en-GB format so that ExtractDouble reads it back regardless of the
			// local culture.
			stream.WriteLine("    <PowerFactor>"+mPowerFactor.ToString(nf)+"</PowerFactor>");
			stream.WriteLine("  </InductionMotor>");
			if(!derived)
			{
				stream.WriteLine("</Motor>");
			}
		}

		/// <summary>
		/// Frequency and power factor keep their current values if their lines are absent; reading
		/// stops just after &lt;/InductionMotor&gt;.
		/// </summary>
		public override void Deserialize(System.IO.StreamReader stream)
		{
			base.Deserialize(stream);
			bool more=!stream.EndOfStream;
			bool start=false;

			while(more)
			{
				string str=stream.ReadLine();//trim take up much time, do not!
				if(start==false)
				{
					if(str.IndexOf("<InductionMotor>")>=0)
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
					else if(str.IndexOf("<Freq>")!=-1)
					{
						mFreq=ACMotor.ExtractInt(str);
					}
					else if(str.IndexOf("<PowerFactor>")!=-1)
					{
						mPowerFactor=ExtractDouble(str);
					}
					else if(str.IndexOf("</InductionMotor>")!=-1)
					{
						start=false;
						more=false;
					}
				}
				if(stream.EndOfStream==true)
					more=false;
			}
		}


		public override object Clone()
		{
			InductionMotor im=(InductionMotor)this.MemberwiseClone();
			return im;
		}

		public override void Copy(ACMotor a)
		{
			if(a!=null && a!=this)
			{
				base.Copy(a);
				// Throws InvalidCastException when a is any other ACMotor subclass.
				this.Frequency=((InductionMotor)a).Frequency;
				this.PowerFactor=((InductionMotor)a).PowerFactor;
			}
		}

		/// <summary>
		/// Adds "Freq" and "PF" to the keys the base accepts.
		/// </summary>
		public override bool IsProperty(string name)
		{
			bool ret=false;
			ret=base.IsProperty(name);
			if(ret==false)
			{
				switch(name)
				{
					case "Freq":
					case "PF":
						ret=true;
						break;
				}
			}
			return ret;
		}
		
		/// <summary>
		/// Starts with the type name from the project resources, then adds the base summary, and
		/// always appends the power factor, even when it is zero; Frequency is not shown.
		/// </summary>
		public override string ToString()
		{
			string ret=MotorGrid.Properties.Resources.InductionMotor + ": ";
			ret=ret+base.ToString();
			if(ret.Length>0)
			{
				ret=ret+", ";
			}
			ret=ret+"pf "+PowerFactor.ToString();

			return ret;
		}

		public int Frequency
		{
			set{mFreq=value;}
			get{return mFreq;}
		}
		public double PowerFactor
		{
			set{mPowerFactor=value;}
			get{return mPowerFactor;}
		}
	}
}
