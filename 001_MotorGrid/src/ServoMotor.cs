/*
 * Servo motor built on the closed-loop motor, adding torques, inertia and the motor constants Kt
 * and Ke. Its serialized form is three consecutive blocks, <ACMotor>, <ClosedLoopMotor> and
 * <ServoMotor>, under one <Motor> root. Deserialize reads them in that order by chaining through
 * the base classes. Clone and Copy likewise extend the base versions, so the feedback device is
 * duplicated rather than shared.
 */
using System;

namespace MotorGrid
{
	/// <summary>
	/// Represent a servo motor.
	/// </summary>
	public class ServoMotor :ClosedLoopMotor
	{
		private string mVersion="V001";
		private double mTrated=0;
		private double mTstall=0;
		private double mTpeak=0;
		private double mTcog=0;
		private double mInertia=0;
		private double mKt=0;
		private double mKe=0;

		public ServoMotor()
			: base()
		{
			// Replaces the FBDevice created by the ClosedLoopMotor constructor with an ABServo.
			this.Feedback=new ABServo();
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
			// Writes both the <ACMotor> and the <ClosedLoopMotor> blocks; passing derived true
			// stops each base from writing the prolog and root again.
			base.Serialize(stream, true);
			stream.WriteLine("  <ServoMotor>");
			stream.WriteLine("    <Version>" + mVersion + "</Version>");
			stream.WriteLine("    <Trated>"+mTrated.ToString(nf)+"</Trated>");
			stream.WriteLine("    <Tstall>"+mTstall.ToString(nf)+"</Tstall>");
			stream.WriteLine("    <Tpeak>"+mTpeak.ToString(nf)+"</Tpeak>");
			stream.WriteLine("    <Tcog>"+mTcog.ToString(nf)+"</Tcog>");
			stream.WriteLine("    <Inertia>"+mInertia.ToString(nf)+"</Inertia>");
			stream.WriteLine("    <Kt>"+mKt.ToString(nf)+"</Kt>");
			stream.WriteLine("    <Ke>"+mKe.ToString(nf)+"</Ke>");
			stream.WriteLine("  </ServoMotor>");
			if(!derived)
			{
				stream.WriteLine("</Motor>");
			}
		}

		public override void Deserialize(System.IO.StreamReader stream)
		{
			// The base calls read through </ClosedLoopMotor>. The loop below has no branch for
			// </ServoMotor>, so it goes on reading until the end of the stream.
			base.Deserialize(stream);
			bool more=!stream.EndOfStream;
			bool start=false;

			while(more)
			{
				string str=stream.ReadLine();//trim take up much time, do not!
				if(start==false)
				{
					if(str.IndexOf("<ServoMotor>")>=0)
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
					else if(str.IndexOf("<Trated>")!=-1)
					{
						mTrated=ACMotor.ExtractDouble(str);
					}
					else if(str.IndexOf("<Tstall>")!=-1)
					{
						mTstall=ACMotor.ExtractDouble(str);
					}
					else if(str.IndexOf("<Tpeak>")!=-1)
					{
						mTpeak=ACMotor.ExtractDouble(str);
					}
					else if(str.IndexOf("<Tcog>")!=-1)
					{
						mTcog=ACMotor.ExtractDouble(str);
					}
					else if(str.IndexOf("<Inertia>")!=-1)
					{
						mInertia=ACMotor.ExtractDouble(str);
					}
					else if(str.IndexOf("<Kt>")!=-1)
					{
						mKt=ACMotor.ExtractDouble(str);
					}
					else if(str.IndexOf("<Ke>")!=-1)
					{
						mKe=ACMotor.ExtractDouble(str);
					}
				}
				if(stream.EndOfStream==true)
					more=false;
			}
		}

		public override object Clone()
		{
			// Calls MemberwiseClone directly instead of base.Clone, so the feedback clone is
			// repeated here; without it the copy would share the same ABServo.
			ServoMotor sm=(ServoMotor)this.MemberwiseClone();
			sm.Feedback=(FBDevice)this.Feedback.Clone();
			return sm;
		}

		public override void Copy(ACMotor a)
		{
			if(a!=null && a!=this)
			{
				// The base copies the AC ratings and the feedback device; a must be a ServoMotor,
				// or the casts below throw InvalidCastException.
				base.Copy(a);
				this.Trated=((ServoMotor)a).Trated;
				this.Tstall=((ServoMotor)a).Tstall;
				this.Tpeak=((ServoMotor)a).Tpeak;
				this.Tcog=((ServoMotor)a).Tcog;
				this.Inertia=((ServoMotor)a).Inertia;
				this.Kt=((ServoMotor)a).Kt;
				this.Ke=((ServoMotor)a).Ke;
			}
		}
		/// <summary>
		/// Adds the seven torque, inertia and constant keys to those accepted by the base classes.
		/// </summary>
		public override bool IsProperty(string name)
		{
			bool ret=false;
			ret=base.IsProperty(name);
			if(ret==false)
			{
				switch(name)
				{
					case "Trated":
					case "Tpeak":
					case "Tstall":
					case "Tcog":
					case "Inertia":
					case "Kt":
					case "Ke":
						ret=true;
						break;
				}
			}
			return ret;
		}
	

		
		/// <summary>
		/// Starts with the type name from the resources and the base summary, then appends each
		/// servo value above zero with its unit, in the order rated, peak, stall and cogging
		/// torque, inertia, Ke, Kt. For example, Trated 2.5 and Kt 0.8 add ", Cont.Trq 2.5Nm" and
		/// ", Kt 0.8Nm/A".
		/// </summary>
		public override string ToString()
		{
			string ret=MotorGrid.Properties.Resources.ServoMotor + ": ";
			ret=ret+base.ToString();
			if(Trated>0)
			{
				if(ret.Length>0)
				{
					ret=ret+", ";
				}
				ret=ret+"Cont.Trq "+Trated.ToString()+"Nm";
			}
			if(Tpeak>0)
			{
				if(ret.Length>0)
				{
					ret=ret+", ";
				}
				ret=ret+"Peak.Trq "+Tpeak.ToString()+"Nm";
			}
			if(Tstall>0)
			{
				if(ret.Length>0)
				{
					ret=ret+", ";
				}
				ret=ret+"Stall.Trq "+Tstall.ToString()+"Nm";
			}
			if(Tcog>0)
			{
				if(ret.Length>0)
				{
					ret=ret+", ";
				}
				ret=ret+"Cog.Trq "+Tcog.ToString()+"Nm";
			}
			if(Inertia>0)
			{
				if(ret.Length>0)
				{
					ret=ret+", ";
				}
				ret=ret+"Inertia "+Inertia.ToString()+"kgcm^2";
			}
			if(Ke>0)
			{
				if(ret.Length>0)
				{
					ret=ret+", ";
				}
				ret=ret+"Ke "+Ke.ToString()+"V/1000rpm";
			}
			if(Kt>0)
			{
				if(ret.Length>0)
				{
					ret=ret+", ";
				}
				ret=ret+"Kt "+Kt.ToString()+"Nm/A";
			}
			return ret;
		}

		public double Trated
		{
			set{mTrated=value;}
			get{return mTrated;}
		}
		public double Tstall
		{
			set{mTstall=value;}
			get{return mTstall;}
		}
		public double Tpeak
		{
			set{mTpeak=value;}
			get{return mTpeak;}
		}
		public double Tcog
		{
			set{mTcog=value;}
			get{return mTcog;}
		}
		public double Inertia
		{
			set{mInertia=value;}
			get{return mInertia;}
		}
		public double Kt
		{
			set{mKt=value;}
			get{return mKt;}
		}
		public double Ke
		{
			set{mKe=value;}
			get{return mKe;}
		}
	}
}
