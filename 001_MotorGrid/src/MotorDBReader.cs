/*
 * Holds a motor catalogue as an XML document in memory, loaded from a file or created empty with a
 * version-stamped root, and written to disk only when Save is called. Callers list motor keys,
 * either all or filtered by type, then fetch a motor by key as an ACMotor subclass with its
 * feedback device, or add, replace or remove one. The write paths produce the same layout the
 * reader expects: a Motor element with a Key attribute, name/code/manufacturer children, a
 * motorData child whose type attribute selects the subclass, and an Enc/EncData pair for
 * closed-loop motors. When the lock flag is set, the save, add, remove, replace and import methods
 * do nothing. Small helpers read and write numbers in one fixed culture and fall back to 0 or ""
 * when an element is absent.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using CTSoftInterop;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using CTSoftQuickSetup;
using System.Diagnostics;

namespace MotorGrid
{
	public class MotorDBReader
	{
		/// <summary>
		/// The whole database lives in this document; every query and edit works on it, and nothing
		/// reaches disk until Save or importOldMotorDB writes it.
		/// </summary>
		XmlDocument mMotorData;
		/// <summary>
		/// Path used by the parameterless Save; importOldMotorDB repoints it to the file it
		/// produced.
		/// </summary>
		string mFileName;

		/// <summary>
		/// Distinct bit values, so several motor kinds can be OR-ed into one mask.
		/// </summary>
		public static int useInduction	= 1;
		public static int useVector		= 2;
		public static int useServo		= 4;
		public static int useDC			= 8;

		/// <summary>
		/// When true, Save, AddMotor, RemoveMotorByKey, SetMotorByKey and importOldMotorDB do
		/// nothing, and each LockAndKey handed out carries this flag.
		/// </summary>
		bool mLocked = false;

		string m_this_version = "001";
		/// <summary>
		/// Starts equal to the supported version and is overwritten from the root's Version
		/// attribute when an existing file is loaded; each accessor asserts the two still match.
		/// </summary>
		string m_read_version = "001";

		/// <summary>
		/// A load failure is shown to the user rather than thrown, so the object is still built,
		/// possibly with a document that has no root element.
		/// </summary>
		public MotorDBReader( ICTSoftTool parent, string filename, bool locked )
		{
			mFileName = filename;
			Locked = locked;

			try
			{
				mMotorData = new XmlDocument();
				loadDB();
			}
			catch( Exception ex )
			{
				MessageBox.Show( ex.Message, parent.Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}
		/// <summary>
		/// An existing file is parsed as-is; a missing file yields an empty root stamped with
		/// ThisVersion, so the first Save creates the file. Any failure, including a root without a
		/// Version attribute, is rethrown as LocalException.
		/// </summary>
		void loadDB()
		{
			try
			{
				if( File.Exists( mFileName ) )
				{
					mMotorData.Load( mFileName );
					XmlNode aRoot = mMotorData.DocumentElement;
					ReadVersion = aRoot.Attributes.GetNamedItem( "Version" ).Value;
				}
				else
					mMotorData.LoadXml( "<?xml version=\"1.0\" ?><MotorDatabase Version=\"" + ThisVersion + "\"></MotorDatabase>" );

			}
			catch( Exception e )
			{
				throw new LocalException( Properties.Resources.DBLoadError, EventLogEntryType.Error, e );
			}
		}

		/// <summary>
		/// Silently does nothing when Locked, so callers cannot tell a skipped save from a
		/// successful one.
		/// </summary>
		public void Save()
		{
			if( !Locked )
			{
				try
				{
					mMotorData.Save( mFileName );
				}
				catch( Exception e )
				{
					throw new LocalException( Properties.Resources.DBSaveError, EventLogEntryType.Error, e );
				}
			}
		}

		/// <summary>
		/// Writes to another path without changing mFileName, so later parameterless saves still go
		/// to the original file.
		/// </summary>
		public void Save( string filename )
		{
			if( !Locked )
			{
				try
				{
					mMotorData.Save( filename );
				}
				catch( Exception e )
				{
					throw new LocalException( Properties.Resources.DBSaveError, EventLogEntryType.Error, e );
				}
			}
		}

		public bool Locked
		{
			get { return mLocked; }
			set { mLocked = value; }
		}

		public string ThisVersion
		{
			get { return m_this_version; }
		}
		public string ReadVersion
		{
			get { return m_read_version; }
			set { m_read_version = value; }
		}

		/// <summary>
		/// The "//" path counts Motor elements at any depth, not just direct children of the root.
		/// </summary>
		int NOfMotors
		{
			get 
			{
				return mMotorData.SelectNodes( "//Motor" ).Count; 
			}
		}
		/// <summary>
		/// Filters on the motorData type attribute against the enum's name, e.g. MotorType.servo
		/// matches type="servo". Motors whose Key does not parse as a uint are skipped. A document
		/// without a root gives an empty list.
		/// </summary>
		public List<LockAndKey> getTypeKeys( MotorType type )
		{
			Trace.Assert( ReadVersion == ThisVersion, "may need to handle older versions here" );
			XmlNodeList motors;
			List<LockAndKey> keys = new List<LockAndKey>();

			XmlNode root = mMotorData.DocumentElement;
			if( root != null )
			{
				motors = root.SelectNodes( "Motor" );
				foreach( XmlNode node in motors )
				{
					uint key;
					if( type.ToString() == node.SelectSingleNode( "motorData" ).Attributes.GetNamedItem( "type" ).Value )
						if( UInt32.TryParse( node.Attributes.GetNamedItem( "Key" ).Value, out key ) )
							keys.Add( new LockAndKey( Locked, key ) );
				}
			}

			return keys;
		}

		/// <summary>
		/// Same walk as getTypeKeys without the type filter.
		/// </summary>
		public List<LockAndKey> getAllKeys()
		{

			Trace.Assert( ReadVersion == ThisVersion, "may need to handle older versions here" );
			XmlNodeList motors;
			List<LockAndKey> keys = new List<LockAndKey>();

			XmlNode root = mMotorData.DocumentElement;
			if( root != null )
			{
				motors = root.SelectNodes( "Motor" );
				foreach( XmlNode node in motors )
				{
					uint key;
					if( UInt32.TryParse( node.Attributes.GetNamedItem( "Key" ).Value, out key ) )
						keys.Add( new LockAndKey( Locked, key ) );
				}
			}

			return keys;
		}

		/// <summary>
		/// Only the induction, vector and servo names map to their members; any other string,
		/// including null, returns MotorType.motor, which the switch in GetMotorByKey has no case
		/// for.
		/// </summary>
		public static MotorType StringToMotorType( string str_type )
		{
			MotorType type = MotorType.motor;

			if( str_type == MotorType.induction.ToString() )
				type = MotorType.induction;
			else if( str_type == MotorType.vector.ToString() )
				type = MotorType.vector;
			else if( str_type == MotorType.servo.ToString() )
				type = MotorType.servo;

			return type;
		}
		public ACMotor GetMotorByKey( uint key )
		{
			Trace.Assert( ReadVersion == ThisVersion, "may need to handle older versions here" );
			ACMotor motor = null;

			XmlNode root = mMotorData.DocumentElement;
			string path = "Motor[@Key = '" + key.ToString() + "']";

			XmlNode selected = root.SelectSingleNode( path );
			XmlNode motorData = selected.SelectSingleNode( "motorData" );
			MotorType mtype = StringToMotorType( motorData.Attributes.GetNamedItem( "type" ).Value );

			bool isServo = false;

			switch( mtype )
			{
			case MotorType.induction:
				motor = ACMotor.Create( mtype );
				((InductionMotor)motor).PowerFactor = getDblEl( motorData, "pf" );
				((InductionMotor)motor).Frequency = getIntEl( motorData, "freq" );
				break;
			case MotorType.vector:
				motor = ACMotor.Create( mtype );
				((VectorMotor)motor).PowerFactor = getDblEl( motorData, "pf" );
				((VectorMotor)motor).Frequency = getIntEl( motorData, "freq" );
				// Vector motors take the same encoder path as servos below.
				isServo = true;
				break;
			case MotorType.servo:
				motor = ACMotor.Create( mtype );
				((ServoMotor)motor).Tstall = getDblEl( motorData, "Tstall" );
				((ServoMotor)motor).Trated = getDblEl( motorData, "Trated" );
				((ServoMotor)motor).Tpeak = getDblEl( motorData, "Tpeak" );
				((ServoMotor)motor).Tcog = getDblEl( motorData, "Tcog" );
				((ServoMotor)motor).Inertia = getDblEl( motorData, "Inertia" );
				((ServoMotor)motor).Ke = getDblEl( motorData, "Ke" );
				((ServoMotor)motor).Kt = getDblEl( motorData, "Kt" );
				isServo = true;
				break;
			}

			//general motor data...
			motor.Description = getStrEl( selected, "name" );
			motor.Manufacturer = getStrEl( selected, "manufacturer" );
			motor.Code = getStrEl( selected, "code" );

			motor.BaseSpeed = getIntEl( motorData, "Nb" );
			motor.BaseVolts = getIntEl( motorData, "Vb" );
			motor.Icont = getDblEl( motorData, "Icont" );
			motor.Ipeak = getDblEl( motorData, "Imax" );
			motor.MaxSpeed = getIntEl( motorData, "Nmax" );
			motor.Poles = getIntEl( motorData, "poles" );
			motor.Power = getDblEl( motorData, "P" );
			motor.StatorInductance = getDblEl( motorData, "L" );
			motor.StatorResistance = getDblEl( motorData, "R" );
			motor.ThermTimeConst = getDblEl( motorData, "ttc" );

			if( isServo )
			{
				// Expects an Enc child holding an EncData child whose type attribute names the
				// device.
				XmlElement encoder = (XmlElement)selected.SelectSingleNode( "Enc" );
				XmlElement encData = (XmlElement)encoder.SelectSingleNode( "EncData" );
				string type = encData.Attributes.GetNamedItem( "type" ).Value;

				switch( type )
				{
				// Resolver settings are stored as the enums' numeric values (written with the "d"
				// format), so they are cast straight back from int.
				case "resolver":
					((ClosedLoopMotor)motor).Feedback = new Resolver();
					((Resolver)((ClosedLoopMotor)motor).Feedback).Lines = (Resolver.equivLines)getIntEl( encData, "EqLines" );
					((Resolver)((ClosedLoopMotor)motor).Feedback).Excitation = (Resolver.excitations)getIntEl( encData, "Excite" );
					((Resolver)((ClosedLoopMotor)motor).Feedback).Pole = (Resolver.poles)getIntEl( encData, "poles" );
					break;
				case "abServo":
					((ClosedLoopMotor)motor).Feedback = new ABServo();
					((ABServo)((ClosedLoopMotor)motor).Feedback).Lines = getIntEl( encData, "Lines" );
					((ABServo)((ClosedLoopMotor)motor).Feedback).SupplyVolts = getIntEl( encData, "Vs" );
					break;
				// An unrecognised type string, including "Unknown" as written by AddMotor, is read
				// back as a plain AB encoder.
				case "ab":
				default:
					((ClosedLoopMotor)motor).Feedback = new AB();
					((AB)((ClosedLoopMotor)motor).Feedback).Lines = getIntEl( encData, "Lines" );
					((AB)((ClosedLoopMotor)motor).Feedback).SupplyVolts = getIntEl( encData, "Vs" );
					break;
				}
				((ClosedLoopMotor)motor).Feedback.Manufacturer = getStrEl( encoder, "manufacturer" );
				((ClosedLoopMotor)motor).Feedback.Code = getStrEl( encoder, "code" );
			}

			return motor;
		}

		/// <summary>
		/// Assigns the next free key, builds the element tree from the motor's runtime class name,
		/// and appends it to the root. On return, key holds the new key. Returns false if locked,
		/// if the document has no root, or if an append throws.
		/// </summary>
		public bool AddMotor( ACMotor aMotor, ref uint key )
		{
			Trace.Assert( ReadVersion == ThisVersion, "may need to handle older versions here" );
			bool success = false;
			XmlNode root = mMotorData.DocumentElement;
			if( root != null )
			{
				if( !Locked )
				{
					success = true;
					XmlNodeList motors = root.SelectNodes( "Motor" );
					String oldkey;
					// The ref parameter doubles as the TryParse target during the scan and is only
					// meaningful after the final assignment; e.g. existing keys 0, 3 and 5 give 6,
					// and an empty database gives 1.
					uint maxkey = 0;
					foreach( XmlNode node in motors )
					{
						oldkey = node.Attributes.GetNamedItem( "Key" ).Value;
						if( UInt32.TryParse( oldkey, out key ) )
						{
							maxkey = (key > maxkey) ? key : maxkey;
						}
					}
					key = maxkey + 1;

					XmlElement motor = mMotorData.CreateElement( "Motor" );
					XmlAttribute keyAttrib = mMotorData.CreateAttribute( "Key" );
					keyAttrib.Value = key.ToString();
					motor.SetAttributeNode( keyAttrib );

					XmlElement motorData = mMotorData.CreateElement( "motorData" );
					XmlAttribute type = mMotorData.CreateAttribute( "type" );
					// Matches the exact class name, so a subclass under another name gets no
					// type-specific fields and no recognised type value.
					switch( aMotor.GetType().Name )
					{
					case "InductionMotor":
						type.Value = "induction";
						makeEl( motorData, "pf", ((InductionMotor)aMotor).PowerFactor );
						makeEl( motorData, "freq", ((InductionMotor)aMotor).Frequency );
						break;
					case "VectorMotor":
						type.Value = "vector";
						makeEl( motorData, "pf", ((VectorMotor)aMotor).PowerFactor );
						makeEl( motorData, "freq", ((VectorMotor)aMotor).Frequency );
						break;
					case "ServoMotor":
						type.Value = "servo";
						makeEl( motorData, "Trated", ((ServoMotor)aMotor).Trated );
						makeEl( motorData, "Tpeak", ((ServoMotor)aMotor).Tpeak );
						makeEl( motorData, "Tstall", ((ServoMotor)aMotor).Tstall );
						makeEl( motorData, "Tcog", ((ServoMotor)aMotor).Tcog );
						makeEl( motorData, "Inertia", ((ServoMotor)aMotor).Inertia );
						makeEl( motorData, "Ke", ((ServoMotor)aMotor).Ke );
						makeEl( motorData, "Kt", ((ServoMotor)aMotor).Kt );
						break;
					}
					motorData.SetAttributeNode( type );

					makeEl( motor, "code", aMotor.Code );
					makeEl( motor, "name", aMotor.Description );
					makeEl( motor, "manufacturer", aMotor.Manufacturer );

					makeEl( motorData, "Nb", aMotor.BaseSpeed );
					makeEl( motorData, "Vb", aMotor.BaseVolts );
					makeEl( motorData, "Icont", aMotor.Icont );
					makeEl( motorData, "Imax", aMotor.Ipeak );
					makeEl( motorData, "Nmax", aMotor.MaxSpeed );
					makeEl( motorData, "poles", aMotor.Poles );
					makeEl( motorData, "P", aMotor.Power );
					makeEl( motorData, "L", aMotor.StatorInductance );
					makeEl( motorData, "R", aMotor.StatorResistance );
					makeEl( motorData, "ttc", aMotor.ThermTimeConst );

					// The encoder block is written only for these two types, and the motor must be
					// a ClosedLoopMotor for the cast below to succeed.
					if( type.Value == "vector" || type.Value == "servo" )
					{
						//encoder data
						XmlElement encoder = mMotorData.CreateElement( "Enc" );
						XmlElement encData = mMotorData.CreateElement( "EncData" );
						type = mMotorData.CreateAttribute( "type" );
						FBDevice fb = ((ClosedLoopMotor)aMotor).Feedback;
						string fbType = fb.GetType().Name;
						switch( fbType )
						{
						case "AB":
							type.Value = "ab";
							makeEl( encData, "Lines", ((AB)fb).Lines.ToString() );
							makeEl( encData, "Vs", ((AB)fb).SupplyVolts );
							break;
						case "ABServo":
							type.Value = "abServo";
							makeEl( encData, "Lines", ((ABServo)fb).Lines.ToString() );
							makeEl( encData, "Vs", ((ABServo)fb).SupplyVolts );
							break;
						case "Resolver":
							type.Value = "resolver";
							// The "d" format stores the numeric enum value that GetMotorByKey
							// casts back.
							makeEl( encData, "Excite", ((Resolver)fb).Excitation.ToString( "d" ) );
							makeEl( encData, "EqLines", ((Resolver)fb).Lines.ToString( "d" ) );
							makeEl( encData, "poles", ((Resolver)fb).Pole.ToString( "d" ) );
							break;
						default:
							type.Value = "Unknown";
							break;
						}
						encData.SetAttributeNode( type );
						makeEl( encoder, "manufacturer", ((ClosedLoopMotor)aMotor).Feedback.Manufacturer );
						makeEl( encoder, "code", ((ClosedLoopMotor)aMotor).Feedback.Code );
						
						// Enc is appended before motorData, which fixes the child order in the
						// saved file.
						try
						{
							encoder.AppendChild( encData );
							motor.AppendChild( encoder );
						}
						catch( Exception ex )
						{
							success = false;
						}
					}
					
					try
					{
						motor.AppendChild( motorData ); //$$NOTE - This always keeps Motor data before motor-Type data
						root.AppendChild( motor ); //add new motor to database
					}
					catch( Exception ex )
					{
						success = false;
					}
				}
			}
			return success;
		}

		/// <summary>
		/// Returns false when locked or when the document has no root. Any exception from
		/// RemoveChild, such as for a key that matches nothing, is caught and also yields false.
		/// </summary>
		public bool RemoveMotorByKey( uint key )
		{
			Trace.Assert( ReadVersion == ThisVersion, "may need to handle older versions here" );
			bool success = false;
			XmlNode root = mMotorData.DocumentElement;
			if( root != null )
			{
				if( !Locked )
				{
					success = true;
					string path = "Motor[@Key = '" + key.ToString() + "']";
					XmlNode selected = root.SelectSingleNode( path );
					try
					{
						root.RemoveChild( selected );
					}
					catch( Exception ex )
					{
						success = false;
					}
				}
			}
			return success;
		}

		/// <summary>
		/// Edits a clone of the stored Motor and swaps it in at the end, so the live document
		/// changes only at the final ReplaceChild. The stored type must match the runtime class,
		/// e.g. type="vector" needs a VectorMotor; otherwise nothing is written and false is
		/// returned.
		/// </summary>
		public bool SetMotorByKey( uint key, ACMotor aMotor )
		{
			Trace.Assert( ReadVersion == ThisVersion, "may need to handle older versions here" );
			bool success = false;
			XmlNode root = mMotorData.DocumentElement;
			if( root != null )
			{
				if( !Locked )
				{
					// The uint key concatenates to the same decimal text that AddMotor stored.
					string path = "Motor[@Key = '" + key + "']";
					XmlNode selected = root.SelectSingleNode( path );
					XmlNode result = selected.Clone();
					XmlNode motorData = result.SelectSingleNode( "motorData" );
					string type = motorData.Attributes.GetNamedItem( "type" ).Value;

					string aType = aMotor.GetType().Name;
					bool check = false;
					switch( type )
					{
					case "induction":
						if( aType == "InductionMotor" )
						{
							check = true;
							setEl( motorData, "pf", ((InductionMotor)aMotor).PowerFactor );
							setEl( motorData, "freq", ((InductionMotor)aMotor).Frequency );
						}
						break;
					case "vector":
						if( aType == "VectorMotor" )
						{
							check = true;
							setEl( motorData, "pf", ((VectorMotor)aMotor).PowerFactor );
							setEl( motorData, "freq", ((VectorMotor)aMotor).Frequency );
						}
						break;
					case "servo":
						if( aType == "ServoMotor" )
						{
							check = true;
							setEl( motorData, "Trated", ((ServoMotor)aMotor).Trated );
							setEl( motorData, "Tpeak", ((ServoMotor)aMotor).Tpeak );
							setEl( motorData, "Tstall", ((ServoMotor)aMotor).Tstall );
							setEl( motorData, "Tcog", ((ServoMotor)aMotor).Tcog );
							setEl( motorData, "Inertia", ((ServoMotor)aMotor).Inertia );
							setEl( motorData, "Ke", ((ServoMotor)aMotor).Ke );
							setEl( motorData, "Kt", ((ServoMotor)aMotor).Kt );
						}
						break;
					}

					if( check )
					{
						success = true;
						setEl( result, "code", aMotor.Code );
						setEl( result, "name", aMotor.Description );
						setEl( result, "manufacturer", aMotor.Manufacturer );

						setEl( motorData, "Nb", aMotor.BaseSpeed );
						setEl( motorData, "Vb", aMotor.BaseVolts );
						setEl( motorData, "Icont", aMotor.Icont );
						setEl( motorData, "Imax", aMotor.Ipeak );
						setEl( motorData, "Nmax", aMotor.MaxSpeed );
						setEl( motorData, "poles", aMotor.Poles );
						setEl( motorData, "P", aMotor.Power );
						setEl( motorData, "L", aMotor.StatorInductance );
						setEl( motorData, "R", aMotor.StatorResistance );
						setEl( motorData, "ttc", aMotor.ThermTimeConst );

						// Uses the existing Enc element, edits a clone of it and swaps the clone
						// into the cloned Motor, so the stored record must already have an Enc
						// child.
						if( (aType == "VectorMotor") || (aType == "ServoMotor") )
						{
							//encoder data
							XmlElement encoder = (XmlElement)result.SelectSingleNode( "Enc" );
							XmlElement newEncoder = (XmlElement)encoder.Clone();
							XmlElement encData = (XmlElement)newEncoder.SelectSingleNode( "EncData" );

							FBDevice fb = ((ClosedLoopMotor)aMotor).Feedback;
							string fbType = fb.GetType().Name;
							switch( fbType )
							{
							case "Resolver":
								// SetAttribute overwrites the type in place, so a motor can switch
								// feedback kind, but elements belonging to the previous kind are
								// left in EncData.
								encData.SetAttribute( "type", "resolver" );
								setEl( encData, "Excite", ((Resolver)fb).Excitation.ToString( "d" ) );
								setEl( encData, "EqLines", ((Resolver)fb).Lines.ToString( "d" ) );
								setEl( encData, "poles", ((Resolver)fb).Pole.ToString( "d" ) );
								break;
							case "ABServo":
								encData.SetAttribute( "type", "abServo" );
								setEl( encData, "Lines", ((ABServo)fb).Lines.ToString() );
								setEl( encData, "Vs", ((ABServo)fb).SupplyVolts.ToString() );
								break;
							case "AB":
								encData.SetAttribute( "type", "ab" );
								setEl( encData, "Lines", ((AB)fb).Lines.ToString() );
								setEl( encData, "Vs", ((AB)fb).SupplyVolts );
								break;
							default:
								encData.SetAttribute( "type", "Unknown" );
								break;
							}

							setEl( newEncoder, "manufacturer", ((ClosedLoopMotor)aMotor).Feedback.Manufacturer );
							setEl( newEncoder, "code", ((ClosedLoopMotor)aMotor).Feedback.Code );

							try
							{
								result.ReplaceChild( newEncoder, encoder );
							}
							catch( Exception ex )
							{
								success = false;
							}
						}
						try
						{
							root.ReplaceChild( result, selected );
						}
						catch( Exception ex )
						{
							success = false;
						}
					}
				}
			}
			return success;
		}
		/// <summary>
		/// Creates the element in this document so it can be appended here; returns false, and
		/// leaves the element detached, if appending throws.
		/// </summary>
		private bool makeEl( XmlNode node, String name, String value )
		{
			XmlElement newchild = mMotorData.CreateElement( name );
			try
			{
				newchild.AppendChild( mMotorData.CreateTextNode( value ) );
				node.AppendChild( newchild );
			}
			catch( Exception ex )
			{
				return false;
			}
			return true;
		}

		private bool makeEl( XmlNode node, String name, int value )
		{
			XmlElement newchild = mMotorData.CreateElement( name );
			try
			{
				newchild.AppendChild( mMotorData.CreateTextNode( Convert.ToString( value ) ) );
				node.AppendChild( newchild );
			}
			catch( Exception ex )
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Formats with a fixed culture so the stored number does not depend on the machine's
		/// regional settings; getDblEl parses with the same culture.
		/// </summary>
		private bool makeEl( XmlNode node, String name, double value )
		{
			XmlElement newchild = mMotorData.CreateElement( name );
			try
			{
				System.Globalization.CultureInfo provider = new CultureInfo( "en-GB", false );
				System.Globalization.NumberFormatInfo numberFormatter = provider.NumberFormat;
				newchild.AppendChild( mMotorData.CreateTextNode( Convert.ToString( value, numberFormatter ) ) );
				node.AppendChild( newchild );
			}
			catch( Exception ex )
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Overwrites the text of the first child matching the name, or appends a new child when
		/// none exists, so the fields of records from older layouts get filled in.
		/// </summary>
		private bool setEl( XmlNode node, String name, String value )
		{
			XmlNode el = node.SelectSingleNode( name );
			if( el != null )
			{
				node.SelectSingleNode( name ).InnerText = value;
				return true;
			}
			else
				return makeEl( node, name, value );
		}

		private bool setEl( XmlNode node, String name, int value )
		{
			XmlNode el = node.SelectSingleNode( name );
			if( el != null )
			{
				node.SelectSingleNode( name ).InnerText = Convert.ToString( value );
				return true;
			}
			else
				return makeEl( node, name, value );
		}

		private bool setEl( XmlNode node, String name, double value )
		{
			XmlNode el = node.SelectSingleNode( name );
			if( el != null )
			{
				System.Globalization.CultureInfo provider = new CultureInfo( "en-GB", false );
				System.Globalization.NumberFormatInfo numberFormatter = provider.NumberFormat;
				node.SelectSingleNode( name ).InnerText = Convert.ToString( value, numberFormatter );
				return true;
			}
			else
				return makeEl( node, name, value );
		}


		/// <summary>
		/// Yields 0 when the element is missing or its text is not an integer, e.g. the empty
		/// placeholders written by importOldMotorDB.
		/// </summary>
		private int getIntEl( XmlNode node, String name )
		{
			int value = 0;
			XmlNode el = node.SelectSingleNode( name );
			if( el != null )
			{
				String valstr = node.SelectSingleNode( name ).InnerText;
				Int32.TryParse( valstr, out value );
			}
			return value;
		}

		/// <summary>
		/// Same 0 fallback as getIntEl, but reads an attribute.
		/// </summary>
		private int getIntAt( XmlNode node, String name )
		{
			int value = 0;
			XmlNode el = node.Attributes.GetNamedItem( name );
			if( el != null )
			{
				String valstr = el.Value;
				Int32.TryParse( valstr, out value );
			}
			return value;
		}

		/// <summary>
		/// Parses with the culture used for writing; NumberStyles.Any also accepts group
		/// separators, signs and similar. A missing or unparsable value gives 0.0.
		/// </summary>
		private double getDblEl( XmlNode node, String name )
		{
			double value = 0.0;
			XmlNode el = node.SelectSingleNode( name );
			if( el != null )
			{
				System.Globalization.CultureInfo provider = new CultureInfo( "en-GB", false );
				System.Globalization.NumberFormatInfo numberFormatter = provider.NumberFormat;

				String valstr = el.InnerText;
				Double.TryParse( valstr, System.Globalization.NumberStyles.Any, numberFormatter, out value );
			}
			return value;
		}

		private String getStrEl( XmlNode node, String name )
		{
			XmlNode el = node.SelectSingleNode( name );
			if( el != null )
				return el.InnerText;
			else
				return "";
		}

		//NOTE - this is a one-time version 0->1 conversion
		//We rewrite the whole database to add
		//Description, Manufacturer, Code
		//which didn't used to exist. For 'performance'
		//motor parameters are now segregated into
		//different node.
		public void importOldMotorDB( string oldfilename, string newfilename )
		{
			// Leaves the current document untouched when locked.
			if( Locked )
				return;

			XmlDocument oldDatabase = new XmlDocument();
			oldDatabase.Load( oldfilename );

			XmlNodeList motors = oldDatabase.SelectNodes( "//Motor" );
			// Clears every existing motor but keeps the root element and its Version attribute.
			mMotorData.DocumentElement.InnerXml = "";
			bool isServo = false;
			// New keys restart at 0 and increase by one per old motor in document order, e.g. the
			// third motor gets Key 2.
			uint keyi = 0;

			foreach( XmlNode n in motors )
			{
				XmlElement motor = mMotorData.CreateElement( "Motor" );
				XmlAttribute keyAttrib = mMotorData.CreateAttribute( "Key" );
				keyAttrib.Value = (keyi++).ToString();
				motor.SetAttributeNode( keyAttrib );
				XmlElement newChild = mMotorData.CreateElement( "manufacturer" );
				motor.AppendChild( newChild );
				newChild = mMotorData.CreateElement( "code" );
				motor.AppendChild( newChild );
				newChild = mMotorData.CreateElement( "name" );
				motor.AppendChild( newChild );

				// The old Type attribute is kept as text in partialCode; the new motorData type is
				// derived only from whether a Servo child exists.
				String motorType = n.Attributes.GetNamedItem( "Type" ).Value;
				newChild = mMotorData.CreateElement( "partialCode" );
				newChild.AppendChild( mMotorData.CreateTextNode( motorType ) );
				motor.AppendChild( newChild );

				XmlElement motorData = mMotorData.CreateElement( "motorData" );
				XmlAttribute type = mMotorData.CreateAttribute( "type" );
				newChild = (XmlElement)n.SelectSingleNode( "Servo" );
				if( newChild != null )
				{
					isServo = true;
					type.Value = "servo";
				}
				else
				{
					isServo = false;
					type.Value = "induction";
				}
				motorData.SetAttributeNode( type );

				newChild = mMotorData.CreateElement( "freq" );
				// Frequency and Current are read through FirstChild, so these two elements must
				// exist with text; the other old fields go through getElTextVal and become empty
				// when missing.
				String value = ((XmlElement)n.SelectSingleNode( "Frequency" )).FirstChild.Value;
				newChild.AppendChild( mMotorData.CreateTextNode( value ) );
				motorData.AppendChild( newChild );

				newChild = mMotorData.CreateElement( "Icont" );
				value = ((XmlElement)n.SelectSingleNode( "Current" )).FirstChild.Value;
				newChild.AppendChild( mMotorData.CreateTextNode( value ) );
				motorData.AppendChild( newChild );

				// Fields with no old counterpart are added as empty elements, which the getters
				// later read as 0.
				newChild = mMotorData.CreateElement( "Imax" );
				motorData.AppendChild( newChild );

				newChild = mMotorData.CreateElement( "Vb" );
				newChild.AppendChild( mMotorData.CreateTextNode( getElTextVal( n, ( "Voltage" ) ) ) );
				motorData.AppendChild( newChild );

				newChild = mMotorData.CreateElement( "pf" );
				newChild.AppendChild( mMotorData.CreateTextNode( getElTextVal( n, ( "PowerFactor" ) ) ) );
				motorData.AppendChild( newChild );

				newChild = mMotorData.CreateElement( "poles" );
				newChild.AppendChild( mMotorData.CreateTextNode( getElTextVal( n, ( "Poles" ) ) ) );
				motorData.AppendChild( newChild );

				newChild = mMotorData.CreateElement( "Trated" );
				motorData.AppendChild( newChild );

				newChild = mMotorData.CreateElement( "Tpeak" );
				motorData.AppendChild( newChild );
				newChild = mMotorData.CreateElement( "Tstall" );
				motorData.AppendChild( newChild );

				newChild = mMotorData.CreateElement( "Tcog" );
				motorData.AppendChild( newChild );

				// The old MaxSpeed value is stored as base speed Nb, and Nmax is left empty.
				newChild = mMotorData.CreateElement( "Nb" );
				newChild.AppendChild( mMotorData.CreateTextNode( getElTextVal( n, ( "MaxSpeed" ) ) ) );
				motorData.AppendChild( newChild );

				newChild = mMotorData.CreateElement( "Nmax" );
				motorData.AppendChild( newChild );

				newChild = mMotorData.CreateElement( "P" );
				motorData.AppendChild( newChild );

				newChild = mMotorData.CreateElement( "ttc" );
				motorData.AppendChild( newChild );

				newChild = mMotorData.CreateElement( "OLTime" );
				motorData.AppendChild( newChild );

				newChild = mMotorData.CreateElement( "Ke" );
				motorData.AppendChild( newChild );

				newChild = mMotorData.CreateElement( "Kt" );
				motorData.AppendChild( newChild );

				newChild = mMotorData.CreateElement( "R" );
				motorData.AppendChild( newChild );

				newChild = mMotorData.CreateElement( "L" );
				motorData.AppendChild( newChild );

				newChild = mMotorData.CreateElement( "Inertia" );
				motorData.AppendChild( newChild );

				if( isServo )
				{
					XmlElement encoder = mMotorData.CreateElement( "Enc" );
					XmlElement encData = mMotorData.CreateElement( "EncData" );
					type = mMotorData.CreateAttribute( "type" );
					// Every imported servo gets an ABServo whose Lines and SupplyVolts are that
					// class's defaults, with empty encoder manufacturer and code.
					FBDevice fb = new ABServo();
					string fbType = fb.GetType().Name;
					switch( fbType )
					{
					case "Resolver":
						type.Value = "resolver";
						makeEl( encData, "Excite", ((Resolver)fb).Excitation.ToString() );
						makeEl( encData, "EqLines", ((Resolver)fb).Lines.ToString() );
						makeEl( encData, "poles", ((Resolver)fb).Pole.ToString() );
						break;
					case "ABServo":
						type.Value = "abServo";
						makeEl( encData, "Lines", ((ABServo)fb).Lines.ToString() );
						makeEl( encData, "Vs", ((ABServo)fb).SupplyVolts );
						break;
					case "AB":
						type.Value = "ab";
						makeEl( encData, "Lines", ((ABServo)fb).Lines.ToString() );
						makeEl( encData, "Vs", ((ABServo)fb).SupplyVolts );
						break;
					default:
						type.Value = "Unknown";
						break;
					}
					encData.SetAttributeNode( type );
					makeEl( encoder, "manufacturer", "" );
					makeEl( encoder, "code", "" );

					try
					{
						encoder.AppendChild( encData );
						motor.AppendChild( encoder );
					}
					catch( Exception ex )
					{
						// Returning here leaves the document partly rebuilt and not saved, and
						// mFileName unchanged.
						return;
					}
				}

				motor.AppendChild( motorData ); //$$NOTE - This always keeps Motor data before motor-Type data
				mMotorData.DocumentElement.AppendChild( motor ); //add new motor to database
			}
			// Saves before repointing mFileName, so a failed save leaves later Save calls aimed at
			// the original file.
			mMotorData.Save( newfilename );
			mFileName = newfilename;
		}

		/// <summary>
		/// Returns the element's text or "" when it is absent, so old records with missing fields
		/// still import.
		/// </summary>
		String getElTextVal( XmlNode node, String ElName )
		{
			XmlElement child = (XmlElement)node.SelectSingleNode( ElName );
			if( child != null )
				return child.InnerText;
			else
				return "";
		}
	}
}
