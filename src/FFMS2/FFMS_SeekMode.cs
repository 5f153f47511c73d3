namespace QuavaBex.FFMS2
{
	/// <summary>
	/// Higher values trade safety for seek speed; values must match the native modes.
	/// </summary>
	internal enum FFMS_SeekMode
	{
		/// <summary>
		/// -1: linear access without rewind
		/// </summary>
		FFMS_SEEK_LINEAR_NO_RW = -1,
		
		/// <summary>
		/// 0: linear access
		/// </summary>
		FFMS_SEEK_LINEAR = 0,

		/// <summary>
		/// 1: safe normal, bidirectional access
		/// </summary>
		FFMS_SEEK_NORMAL = 1,

		/// <summary>
		/// 2: unsafe normal, bidirectional access
		/// </summary>
		FFMS_SEEK_UNSAFE = 2,

		/// <summary>
		/// 3: aggressive (unsafe) bidirectional access
		/// </summary>
		FFMS_SEEK_AGGRESSIVE = 3
	}
}
