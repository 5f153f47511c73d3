namespace QuavaBex.FFMS2
{
	internal enum FFMS_SampleFormat
	{
		FFMS_FMT_U8 = 0,
		
		// Change sample fmt and set BitsPerSample accordingly
		// which must be one of:
		// * 8 bit unsigned integer
		// * 16, 24 or 32 bit signed integer
		// * 32 bit float
		// * 64 bit float
		// For planar formats "Channels" must be a multiple of 2
		
		FFMS_FMT_S16 = 1,
		/// <summary>
		/// 24-bit audio has no value of its own; it uses S32 with BitsPerSample 24.
		/// </summary>
		FFMS_FMT_S32 = 2,
		FFMS_FMT_FLT = 3,
		FFMS_FMT_DBL = 4
	}
}
