/*
 * Shared nested enums, message structs and a margin constant for the LvFitPanel partial class,
 * holding no logic of their own.
 */
using System.Windows.Forms;
namespace BellaLin
{
	public partial class LvFitPanel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Values start at 1, so a default zero value matches neither member.
		/// </summary>
		enum ZOOM_BTN_TYPE
		{
			X5 = 1,
			X10 = 2,
		}
		public enum MaskTag
		{
			MASK_NONE,
			MASK_TOP,
			MASK_SIDE,
			MASK_SIDE2,
			MASK_SIDE3
		}

		/// <summary>
		/// Members number from zero in order, so the three guide drags hold 5, 6 and 7
		/// consecutively.
		/// </summary>
		enum MouseOperationMode : uint
		{
			NoMode,
			OverlayMovingMode,
			OverlayRotateMode,
			OverlayResizeMode,
			FrameDragMode,
			GuideLineDragMode,
			GuideResizeDragMode,
			GuideMoveDragMode,
			ZoomClickMove,
			DiagonalLineDragMode,
			DiagonalLineShiftDragMode,
			//for radiotMark move mode
			ImageMoveMode,
			NormalMode,
			ZoomMove,
			AEPointMove,
			AFFrameMove,
			// First of the three guide drags (line, resize, move).
			GuideLineGripDragMode = GuideLineDragMode
		}

		enum UserMessageType
		{
			Message,
			Warning
		}

		struct POINTAPI
		{
			public int x;
			public int y;
		}

		struct MSG
		{
			public int hWnd;
			public int msg;
			public int wParam;
			public int lParam;
			public int time;
			public POINTAPI pt;
		}
		/// <summary>
		/// Static and writable, so every panel instance shares one value.
		/// </summary>
		static int MARGIN_LINE=5;
	}
}
