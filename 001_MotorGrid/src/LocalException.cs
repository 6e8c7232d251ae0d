/*
 * Application exception that writes its message to the Windows event log when it is built with an
 * event type, and that carries a ParamResult which survives serialization.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using CTSoftInterop;
using MotorGrid.Properties;

namespace MotorGrid
{
	[Serializable()]
	public class LocalException : System.ApplicationException
	{
		/// <summary>
		/// Stays ParamResult.error unless the constructor that takes a result sets it.
		/// </summary>
		private CTSoftInterop.ParamResult m_param_result=ParamResult.error;

		public LocalException():base()
		{}

		public LocalException(string message, EventLogEntryType type ):base(message)
		{
			this.LogEvent(type, message);
		}

		public LocalException(string message, ParamResult result, EventLogEntryType type ):base(message)
		{
			this.m_param_result=result;
			this.LogEvent(type, message);
		}

		public LocalException(string message, EventLogEntryType type, Exception inner):base(message, inner)
		{
			// inner must not be null; its message is appended directly after the outer message,
			// with no separator.
			this.LogEvent(type, message + inner.Message);
		}

		protected LocalException(SerializationInfo info, StreamingContext context) : base( info, context)
		{
			// The key must match the one written in GetObjectData.
			this.m_param_result=(ParamResult)info.GetValue("ParameterResult", typeof(ParamResult));
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("ParameterResult", this.m_param_result);
		}

		public ParamResult ParameterResult
		{
			get
			{
				return m_param_result;
			}
		}

		/// <summary>
		/// Writes to the Application log on the local machine under a fixed source name. Any
		/// exception raised while logging is swallowed, so logging never prevents the exception
		/// from being created.
		/// </summary>
		private void LogEvent(EventLogEntryType type, string message)
		{
			string evn_source="Application";
			string evn_log="AlneVia - Motor Database";
			try
			{
				using(EventLog app_log=new System.Diagnostics.EventLog(evn_source,  Environment.MachineName))
				{
					app_log.Source=evn_log;
					app_log.WriteEntry(message, type);
				}
			}
			catch
			{
			}
		}
	}
}
