/*
 * Application exception that writes its message to the Windows Application event log on the local
 * machine when it is built with an entry type. The logging happens in the constructor, so creating
 * the exception has that effect even if it is never thrown.
 */
namespace References
{
	using System;
	using System.Diagnostics;
	using System.Runtime.Serialization;
	using CTSoftInterop;

	[Serializable()]
	public class LocalException : System.ApplicationException
	{
		private ParamResult m_param_result = ParamResult.General;
		
		public LocalException()
		{
		}

		public LocalException( string message, System.Diagnostics.EventLogEntryType type ) : base(message)
		{
			LogEvent( type, message );
		}

		public LocalException( string message, System.Diagnostics.EventLogEntryType type, System.Exception inner ) : base( message, inner )
		{
			// The logged text puts the inner message straight after the outer one with no
			// separator, while Message keeps only the outer text.
			LogEvent( type, message + inner.Message );
		}

		public LocalException( string message, ParamResult result, System.Diagnostics.EventLogEntryType type ) : base( message )
		{
			m_param_result = result;
			LogEvent( type, message );
		}

		protected LocalException( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}
		
		/// <summary>
		/// Any exception from opening or writing the log is caught and discarded, so logging can
		/// never stop the exception from being created.
		/// </summary>
		private void LogEvent( EventLogEntryType type, string message )
		{
			string machine_name = Environment.MachineName;
			string log_name   = "Application";
			string source     = "AlneVia - References";

			try {
				using (EventLog el = new EventLog( log_name, machine_name )) {
					el.Source = source;
					el.WriteEntry( message, type );
				}
			}
			catch {
			}
		}
	}
}
