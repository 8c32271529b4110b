namespace DBManagerLib
{
	/// <summary>
	/// These are bit flags, so values may be combined with bitwise OR. NONE (zero) means no option
	/// is set.
	/// </summary>
	public enum SynchronizeFlags
	{
	  NONE = 0,
	  
		SYNCH_EXISTING = (1 << 0),
		/* If files already exist in the database directory.
		Use those rather than moving folders from 
		database's export directory to the database directory
		*/
		
		IGNORE_SUB_DIRS = (1 << 1)
		/*
		Ignore sub-directories in the export directory.
		*/
	}
}
