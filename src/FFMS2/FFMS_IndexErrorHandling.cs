namespace QuavaBex.FFMS2
{
	/// <summary>
	/// Selects how indexing reacts when an error occurs in a track.
	/// </summary>
	internal enum FFMS_IndexErrorHandling
	{
		/// <summary>
		/// Abort indexing
		/// </summary>
		FFMS_IEH_ABORT = 0,

		/// <summary>
		/// Clear the entire track
		/// </summary>
		FFMS_IEH_CLEAR_TRACK = 1,

		/// <summary>
		/// Stop the track
		/// </summary>
		FFMS_IEH_STOP_TRACK = 2,

		/// <summary>
		/// Ignore the error
		/// </summary>
		FFMS_IEH_IGNORE = 3
	}
}
