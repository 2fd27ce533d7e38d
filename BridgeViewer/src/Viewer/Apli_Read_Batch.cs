/*
 * Holds the keyword strings for batch commands as constants, grouped by feature: visibility,
 * clearing, colour, image output, view setting and movement, waiting, display modes, sight range,
 * grid, message boxes and remarks.
 */
namespace Viewer
{
	/// <summary>
	/// Declares only const members, and C# copies const values into the code that uses them at
	/// compile time, so changing a value needs that code rebuilt.
	/// </summary>
	class Apli_Read_Batch
	{
		public const string BATCH_SHOW = "SHOW";
		public const string BATCH_NOSHOW = "NOSHOW";
		public const string BATCH_ALLSHOW = "ALLSHOW";
		public const string BATCH_ALLNOSHOW = "ALLNOSHOW";
		public const string BATCH_CLEAR = "CLEAR";
		public const string BATCH_NOCLEAR = "NOCLEAR";
		public const string BATCH_ALLCLEAR = "ALLCLEAR";
		public const string BATCH_ALLNOCLEAR = "ALLNOCLEAR";
		public const string BATCH_MOD_COL = "COLOR";
		public const string BATCH_RESET_COL = "RESET_COLOR";
		public const string BATCH_IMAGEOUTPUT = "IMAGEOUTPUT";
		public const string BATCH_SETVIEW = "SETVIEW";
		/// <summary>
		/// These three values differ from each other and from the bare MOVEVIEW_1 only by one, two
		/// or three trailing spaces, so trimming or prefix matching would not tell them apart.
		/// </summary>
		public const string BATCH_MOVEVIEW_1_SET1 = "MOVEVIEW_1 ";
		public const string BATCH_MOVEVIEW_1_SET2 = "MOVEVIEW_1  ";
		public const string BATCH_MOVEVIEW_1_SETREF = "MOVEVIEW_1   ";
		public const string BATCH_MOVEVIEW_2_SET1 = "MOVEVIEW_2 ";
		public const string BATCH_MOVEVIEW_2_SET2 = "MOVEVIEW_2  ";
		/// <summary>
		/// Each bare name is a prefix of every spaced variant above.
		/// </summary>
		public const string BATCH_MOVEVIEW_1 = "MOVEVIEW_1";
		public const string BATCH_MOVEVIEW_2 = "MOVEVIEW_2";
		public const string BATCH_WAIT = "WAIT";
		/// <summary>
		/// Differs from WAIT only by one trailing space.
		/// </summary>
		public const string BATCH_WAIT_INPUT = "WAIT ";
		public const string BATCH_HOLD = "HOLD";
		public const string BATCH_CHECK = "BATHCHECK";
		public const string BATCH_REVERSE_ON = "REVERSE_ON";
		public const string BATCH_REVERSE_OFF = "REVERSE_OFF";
		public const string BATCH_PICK = "PICK";
		public const string BATCH_ZOOM = "ZOOM";
		public const string BATCH_MODEL_S = "MODEL_SMOOTH";
		public const string BATCH_MODEL_F = "MODEL_FLAT";
		public const string BATCH_MODEL_W = "MODEL_WIRE";
		public const string BATCH_EYE_MIN = "EYESIGHT_MIN";
		public const string BATCH_EYE_MAX = "EYESIGHT_MAX";
		public const string BATCH_GRID_ON = "GRID_ON";
		public const string BATCH_GRID_OFF = "GRID_OFF";
		public const string BATCH_MSGBOX = "MSGBOX";
		public const string BATCH_REM = "REM";
		/// <summary>
		/// REM_START and REM_END both begin with REM, so a prefix test for REM also matches them.
		/// </summary>
		public const string BATCH_REM_START = "REM_START";
		public const string BATCH_REM_END = "REM_END";
	}
}
