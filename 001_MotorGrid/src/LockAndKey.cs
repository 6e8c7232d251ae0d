using System;
using System.Linq;

namespace MotorGrid
  {
  /// <summary>
  /// Identifies a database field as being locked and the corresponding key value.
  /// </summary>
  public class LockAndKey
    {
    /// <summary>
    /// Key parameter (CRC computed from current database field value).
    /// </summary>
    public UInt32 Key;

    /// <summary>
    /// True if the referenced database field is locked against edits.
    /// </summary>
    public Boolean Locked = true;

    /// <summary>
    /// True if the referenced database field has been deleted (no further edits allowed).
    /// </summary>
    public Boolean Deleted = false;

    /// <summary>
    /// Constructor, sets locked status and key.
    /// </summary>
    /// <param name="locked">True if field locked, otherwise false.</param>
    /// <param name="key">Key parameter (CRC computed from current database field value).</param>
    public LockAndKey( bool locked, UInt32 key )
      {
      // Replaces the field default of true, so a record can start unlocked.
      Locked = locked;
      Key = key;
      // A new record always starts undeleted, whatever lock state or key is passed in.
      Deleted = false;
      }
    }
  }
