/*
 * Lists the error codes held by the ErrorType and SubType fields of FFMS_ErrorInfo. Those fields
 * are plain Int32, so a value read from them is cast to this enum before comparing. Zero means
 * success, and the codes run from 0 to 10 and from 20 to 31.
 */
namespace QuavaBex.FFMS2
{
	internal enum FFMS_Errors
	{
		FFMS_ERROR_SUCCESS = 0,
		FFMS_ERROR_INDEX = 1,
		FFMS_ERROR_INDEXING = 2,
		FFMS_ERROR_POSTPROCESSING = 3,
		FFMS_ERROR_SCALING = 4,
		FFMS_ERROR_DECODING = 5,
		FFMS_ERROR_SEEKING = 6,
		FFMS_ERROR_PARSER = 7,
		FFMS_ERROR_TRACK = 8,
		FFMS_ERROR_WAVE_WRITER = 9,
		FFMS_ERROR_CANCELLED = 10,
		FFMS_ERROR_UNKNOWN = 20,
		FFMS_ERROR_UNSUPPORTED = 21,
		FFMS_ERROR_FILE_READ = 22,
		FFMS_ERROR_FILE_WRITE = 23,
		FFMS_ERROR_NO_FILE = 24,
		FFMS_ERROR_VERSION = 25,
		FFMS_ERROR_ALLOCATION_FAILED = 26,
		FFMS_ERROR_INVALID_ARGUMENT = 27,
		FFMS_ERROR_CODEC = 28,
		FFMS_ERROR_NOT_AVAILABLE = 29,
		FFMS_ERROR_FILE_MISMATCH = 30, // FFMS_VideoSource/FFMS_AudioSource only
		FFMS_ERROR_USER = 31   // Returned by error handler callback
	}
}
