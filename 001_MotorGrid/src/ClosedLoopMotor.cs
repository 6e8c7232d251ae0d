/*
 * Adds a feedback device to the AC motor base, plus a versioned <ClosedLoopMotor> block that is
 * written after the <ACMotor> block. Clone and Copy carry the feedback device along with the
 * ratings.
 */
using System;

namespace MotorGrid
{
	/// <summary>
	/// Represent a motor with closed loop control.
	/// </summary>
	public class ClosedLoopMotor :ACMotor
	{
		private string mVersion="V001";
		private FBDevice mFB;

		public ClosedLoopMotor()
			: base()
		{
			// Every instance starts with a feedback device, so Clone and Copy use Feedback without
			// a null check.
			this.Feedback=new FBDevice();
		}

		public override void Serialize(System.IO.StreamWriter stream, bool derived)
		{
			if(!derived)
			{
				stream.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
				stream.WriteLine("<Motor>");
			}
			base.Serialize(stream, true);
			stream.WriteLine("  <ClosedLoopMotor>");
			stream.WriteLine("    <Version>" + mVersion + "</Version>");
			stream.WriteLine("  </ClosedLoopMotor>");
			if(!derived)
			{
				stream.WriteLine("</Motor>");
			}
		}

		public override void Deserialize(System.IO.StreamReader stream)
		{
			// The base call consumes lines up to and including </ACMotor>; this loop then carries
			// on from there to </ClosedLoopMotor>.
			base.Deserialize(stream);
			bool more=!stream.EndOfStream;
			bool start=false;

			while(more)
			{
				string str=stream.ReadLine();//trim take up much time, do not!
				if(start==false)
				{
					if(str.IndexOf("<ClosedLoopMotor>")>=0)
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
					else if(str.IndexOf("</ClosedLoopMotor>")!=-1)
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
			ClosedLoopMotor cl=(ClosedLoopMotor)this.MemberwiseClone();
			// MemberwiseClone alone would leave both motors sharing one FBDevice; cloning it gives
			// the copy its own device.
			cl.Feedback=(FBDevice)this.Feedback.Clone();
			return cl;
		}

		public override void Copy(ACMotor a)
		{
			if(a!=null && a!=this)
			{
				base.Copy(a);
				// Throws InvalidCastException if a is not a ClosedLoopMotor.
				this.Feedback.Copy(((ClosedLoopMotor)a).Feedback);
			}
		}

		public override bool IsProperty(string name)
		{
			bool ret=false;
			ret=base.IsProperty(name);
			return ret;
		}

		public override string ToString()
		{
			string ret=base.ToString();
			return ret;
		}

		public FBDevice Feedback
		{
			set{mFB=value;}
			get{return mFB;}
		}
	}
}
