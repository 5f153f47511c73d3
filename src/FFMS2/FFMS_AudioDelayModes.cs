namespace QuavaBex.FFMS2
{
	/// <summary>
	/// Magic values for FFMS_CreateAudioSource's DelayMode
	/// </summary>
	internal enum FFMS_AudioDelayModes
	{
		/// <summary>
		/// Negative values are sentinels, so they never collide with a millisecond delay.
		/// </summary>
		FFMS_DELAY_NO_SHIFT = -3,
		FFMS_DELAY_TIME_ZERO = -2,
		FFMS_DELAY_FIRST_VIDEO_TRACK = -1,

		// Positive delay values are used to shift the first timestamp to zero and apply a constant delay
		// The value is in milliseconds
	}
}
