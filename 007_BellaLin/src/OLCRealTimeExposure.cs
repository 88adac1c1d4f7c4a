/*
 * Shows a small exposure scale that marks where the camera's exposure compensation or auto
 * exposure bracket sits, as dots on a 1/3 or 1/2 step panel. Camera model events may arrive off
 * the UI thread; they are re-posted to it and end in update, which decides visibility and then
 * rebuilds dispDotList and redraws. In compensation mode the dots come from a bitmask in the
 * COMPDOT display info. In bracket mode they are computed from the metered MESCOMP value plus or
 * minus multiples of aebValue, using byte-wrapping arithmetic and clamping to the end markers 25
 * and 231. The finished picture is handed to an OLCWindow, which also does the painting.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;

using EDSDKLib;

namespace BellaLin
{
	/// <summary>
	/// A 224 by 32 control whose image is built here and painted by olc.
	/// </summary>
	class OLCRealTimeExposure : OLCItem
	{
		/// <summary>
		/// Over and under positions alternate as the value rises (JUST 0, OVER_1 1, UNDER1 2,
		/// OVER_2 3 ...). Casting a loop index 0..n-1 therefore gives a range balanced around the
		/// metered value for odd n; for n = 5 that is JUST, +1, -1, +2, -2.
		/// </summary>
		enum AEB_POS : uint
		{
			UNDER3 = 6,
			UNDER2 = 4,
			UNDER1 = 2,
			JUST 	= 0,
			OVER_1 = 1,
			OVER_2 = 3,
			OVER_3 = 5,
		};

		/// <summary>
		/// Chosen by CheckCompStep from the expLevelInc special property; in bracket mode it
		/// selects both the panel image and the dot layout.
		/// </summary>
		enum CompStep : uint
		{
			COMP_STEP_1_3	= 0,
			COMP_STEP_1_2	= 1,
		}

		/// <summary>
		/// Keys of the dots to draw. It is rebuilt by updateDispDotList on each update and read by
		/// drawCompDotImage.
		/// </summary>
		private List<UInt32> dispDotList = new List<UInt32>();

		public OLCRealTimeExposure()
		{
			Initialize();
		}

		private OLCWindow<uint> olc;
		private PropertyList<uint> propertyList;
		private CameraController cameraController;
		/// <summary>
		/// Raw bracket amount from property 1038, in the same units as the dot keys; each bracket
		/// position adds or subtracts a multiple of it. While it is 0, DispState 2 and 3 show only
		/// the metered dot.
		/// </summary>
		private uint aebValue;
		private PropertyList<uint> aebList;
		private int	bracketing_sequence;
		private int	bracket_shots_num = 3;    			/* num of bracket shots */


		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Row for ordinary dots; the two end markers 231 and 25 sit at y 12 instead.
		/// </summary>
		const int		POINT_Y_POS					= 22;
		/// <summary>
		/// Last COMPDOT display info; its data is the bitmask read by updateDispDotList in
		/// compensation mode.
		/// </summary>
		private EDSDK.EdsDispInfo_Standard compdot;
		/// <summary>
		/// Last MESCOMP display info; its low byte is the metered value that every bracket position
		/// is computed from.
		/// </summary>
		private EDSDK.EdsDispInfo_Standard mescomp;
		private CompStep		compStep;

		/// <summary>
		/// Maps each dot key to its draw position on the 1/2 step panel, left to right. 231 and 25
		/// are the end arrows, 232..252 the minus side, 0 the centre at x 106 and 4..24 the plus
		/// side, about 16 px apart.
		/// </summary>
		KeyValuePair<int, Point>[] LocationPosCompDot_1_2 =
		{
		new KeyValuePair<int,Point>(231, new Point(0	, 12)),
		new KeyValuePair<int,Point>(232, new Point(9	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(236, new Point(25	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(240, new Point(42	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(244, new Point(58	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(248, new Point(74	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(252, new Point(90	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(000, new Point(106	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(004, new Point(123	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(008, new Point(139	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(012, new Point(156	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(016, new Point(172	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(020, new Point(189	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(024, new Point(204	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(025, new Point(216	, 12)),
		};

		/// <summary>
		/// Same layout for 1/3 steps, with two dots between multiples of 8 (for example 3 and 5
		/// between 0 and 8), about 11 px apart. Its 21 keys are, in order, the ones that bits 0..20
		/// of the COMPDOT mask select.
		/// </summary>
		KeyValuePair<int, Point>[] LocationPosCompDot_1_3 =
		{
		new KeyValuePair<int,Point>(231, new Point(0	, 12)),
		new KeyValuePair<int,Point>(232, new Point(8	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(235, new Point(19	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(237, new Point(30	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(240, new Point(41	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(243, new Point(52	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(245, new Point(63	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(248, new Point(73	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(251, new Point(84	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(253, new Point(95	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(000, new Point(106	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(003, new Point(117	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(005, new Point(128	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(008, new Point(139	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(011, new Point(150	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(013, new Point(161	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(016, new Point(172	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(019, new Point(183	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(021, new Point(194	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(024, new Point(205	, POINT_Y_POS)),
		new KeyValuePair<int,Point>(025, new Point(216	, 12)),
		};

		/// <summary>
		/// Keys of LocationPosCompDot_1_2 in the same order.
		/// </summary>
		private uint[] dot_1_2 = new uint[]
        {231,   232,   236,   240,   244,   248,   252,   0, 
         4,     8,     12,    16,    20,    24,    25,};

		/// <summary>
		/// Keys of LocationPosCompDot_1_3 in the same order.
		/// </summary>
		private uint[] dot_1_3 = new uint[]
        {231,   232,   235,   237,   240,   243,   245,   248,
         251,   253,   0,     3,     5,     8,     11,    13, 
         16,    19,    21,    24,    25,};

		/// <summary>
		/// Non-negative 1/2 step keys from the centre 0 to 24, without the end marker.
		/// </summary>
		private uint[] bracket_1_2 = new uint[]
        {0,     4,     8,     12,    16,    20,    24,};
		/// <summary>
		/// Non-negative 1/3 step keys from the centre 0 to 24, without the end marker.
		/// </summary>
		private uint[] bracket_1_3 = new uint[]
        {0,     3,     5,     8,     11,    13,    16,    19, 
         21,    24,};

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// Must run before any event arrives: it creates the lists and the olc that the handlers
		/// use, sizes olc to the control and forwards the base class StatusChanged event to olc.
		/// </summary>
		private void Initialize()
		{
			this.Size				= new Size(224, 32);

			propertyList = new PropertyList<UInt32>();
			aebList = new PropertyList<UInt32>();

			olc = new OLCWindow<UInt32>();
			StatusChanged += new EventHandler(olc.StatusChanged);
			olc.setOlcSize(this.Size);
		}

		/// <summary>
		/// Hooks the camera model's events only when it supports display info; otherwise nothing
		/// updates the control. The handlers are attached before the two special property requests,
		/// so a reply raised while a request is handled still reaches specialPropertyEventHandler.
		/// </summary>
		public void setCameraController(CameraController cameraController)
		{
			this.cameraController = cameraController;

			if( this.cameraController.CameraModel.IsSupportDispInfo )
			{
				this.cameraController.CameraModel.PropertyChanged		+= new PropertyChangedEventHandler(updateValue);
				this.cameraController.CameraModel.PropertyDescChanged	+= new PropertyDescChangedEventHandler(updateList);
				this.cameraController.CameraModel.DispInfoChanged		+= new DispInfoChangedEventHandler(updateDispInfo);
				this.cameraController.CameraModel.SpecialPropertyChanged+= new SpecialPropertyChangedEventHandler(specialPropertyEventHandler);

				// 撮影設定関連の情報を取得
				cameraController.actionPerformed("GetSpecialProperty", new SpecialPropertyChangedEventArgs("bracketing sequence"));
				cameraController.actionPerformed("GetSpecialProperty", new SpecialPropertyChangedEventArgs("number of bracketed shots"));

				olc.UpdateImageFromCurrentVal += new EventHandler(updateImageFromCurrentValEventHandler);
			}
		}

		/// <summary>
		/// Rebuilds dispDotList from scratch. Bracket mode chooses between three results: every
		/// bracket position (DispState 1, or 3 with a bracket set), the single current shot
		/// (DispState 2 with a bracket set), or just the metered value.
		/// </summary>
		private void updateDispDotList()
		{
			dispDotList.Clear();

			// Bit n of the mask selects the nth key of LocationPosCompDot_1_3; for example 0x401
			// sets bits 0 and 10 and adds 231 and 0.
			if(cameraController.CameraModel.TypeOfRealTimeExposure  == (uint)CameraModel.TypeOfRealTimeExposureValue.ExposureComp) {
				uint	type	= compdot.data;

				if ((type & 1) == 1) {
					dispDotList.Add(231);
				}
				if ((type >> 1 & 1) == 1) {
					dispDotList.Add(232);
				}
				if ((type >> 2 & 1) == 1) {
					dispDotList.Add(235);
				}
				if ((type >> 3 & 1) == 1) {
					dispDotList.Add(237);
				}
				if ((type >> 4 & 1) == 1) {
					dispDotList.Add(240);
				}
				if ((type >> 5 & 1) == 1) {
					dispDotList.Add(243);
				}
				if ((type >> 6 & 1) == 1) {
					dispDotList.Add(245);
				}
				if ((type >> 7 & 1) == 1) {
					dispDotList.Add(248);
				}
				if ((type >> 8 & 1) == 1) {
					dispDotList.Add(251);
				}
				if ((type >> 9 & 1) == 1) {
					dispDotList.Add(253);
				}
				if ((type >> 10 & 1) == 1) {
					dispDotList.Add(0);
				}
				if ((type >> 11 & 1) == 1) {
					dispDotList.Add(3);
				}
				if ((type >> 12 & 1) == 1) {
					dispDotList.Add(5);
				}
				if ((type >> 13 & 1) == 1) {
					dispDotList.Add(8);
				}
				if ((type >> 14 & 1) == 1) {
					dispDotList.Add(11);
				}
				if ((type >> 15 & 1) == 1) {
					dispDotList.Add(13);
				}
				if ((type >> 16 & 1) == 1) {
					dispDotList.Add(16);
				}
				if ((type >> 17 & 1) == 1) {
					dispDotList.Add(19);
				}
				if ((type >> 18 & 1) == 1) {
					dispDotList.Add(21);
				}
				if ((type >> 19 & 1) == 1) {
					dispDotList.Add(24);
				}
				if ((type >> 20 & 1) == 1) {
					dispDotList.Add(25);
				}
 			
			} else {
				// This local hides the field of the same name and is read fresh from the camera
				// model. A missing value leaves 0, and a missing shot count leaves 3.
				uint	bracketing_sequence	= 0;
				object	bracket_candidate	= cameraController.CameraModel.SpecialProperty("bracketing sequence");
				if(bracket_candidate != null) bracketing_sequence = (uint)((int)bracket_candidate);

				uint	validBracketCount	= 3;
				object	valid_bracket_candidate	= cameraController.CameraModel.SpecialProperty("number of bracketed shots");
				// The shot count arrives as an int array, and its first element is used.
				if(valid_bracket_candidate != null) validBracketCount = (uint)((int[])valid_bracket_candidate)[0];

				// 1/3段か1/2段かの調査
				KeyValuePair<int, Point>[] LocationPosCompDot;
				if((int)cameraController.CameraModel.SpecialProperty("expLevelInc") == 0) {
					//1/3段
					LocationPosCompDot = LocationPosCompDot_1_3;
				} else {
					//1/2段
					LocationPosCompDot = LocationPosCompDot_1_2;
				}

				if(((aebValue != 0) && (cameraController.CameraModel.DispState == 3)) 
					|| (cameraController.CameraModel.DispState == 1)) {
					// Two shots are not symmetric, so the metered dot is paired with one side
					// chosen by AEBracketType: +1 for DOUBLE_OVER_TO_UNDER, otherwise -1.
					if(validBracketCount == 2) {
						if(cameraController.CameraModel.AEBracketType == (uint)AEBracketTypeValue.DOUBLE_OVER_TO_UNDER) {	 // +→0→-
							dispDotList.Add(getBlacketValue(AEB_POS.JUST));
							dispDotList.Add(getBlacketValue(AEB_POS.OVER_1));
						} else {
							dispDotList.Add(getBlacketValue(AEB_POS.JUST));
							dispDotList.Add(getBlacketValue(AEB_POS.UNDER1));
						}
					} else {
						// Relies on the AEB_POS value order: for 3 shots, i = 0, 1, 2 gives JUST,
						// OVER_1, UNDER1. An index of 7 or more matches no case in getBlacketValue
						// and yields the centre key 0.
						for(uint i = 0; i < validBracketCount; i++) {
							uint bracketValue = 0;
							bracketValue = getBlacketValue(i);
							dispDotList.Add(bracketValue);

						}
					}
				} else if(((aebValue != 0) && (cameraController.CameraModel.DispState == 2))) {	
					// BRACKET[k] is the dot shown while DispAeb is k. Slots not filled for the
					// shot count stay 0, the centre key.
					uint[] BRACKET = new uint[7];

					// ONCEの時（真ん中から始まる）
					if(bracketing_sequence == 0) {			// 0からスタート

						// For two shots, an AEBracketType outside the three listed leaves both
						// slots at 0.
						if(validBracketCount == 2) {
							if(cameraController.CameraModel.AEBracketType == (uint)AEBracketTypeValue.DOUBLE_OVER_TO_UNDER) {	 // +→0→-
								BRACKET[0]	= getBlacketValue(AEB_POS.JUST);
								BRACKET[1]	= getBlacketValue(AEB_POS.OVER_1);
							} else if( cameraController.CameraModel.AEBracketType == (uint)AEBracketTypeValue.DOUBLE_UNDER_TO_OVER )	// -→0→+
							{
								BRACKET[0]	= getBlacketValue(AEB_POS.JUST);
								BRACKET[1]	= getBlacketValue(AEB_POS.UNDER1);
							}
							else if( cameraController.CameraModel.AEBracketType == (uint)AEBracketTypeValue.SINGLE_SHOT )	// 1回露光　−　オーバー露光なので+←→−の捜査
							{
								BRACKET[0]	= getBlacketValue(AEB_POS.JUST);
								BRACKET[1]	= getBlacketValue(AEB_POS.OVER_1);
							}

						} else if(validBracketCount == 3) {
							BRACKET[1] = getBlacketValue(AEB_POS.UNDER1);
							BRACKET[0] = getBlacketValue(AEB_POS.JUST);
							BRACKET[2] = getBlacketValue(AEB_POS.OVER_1);
						} else if(validBracketCount == 5) {
							BRACKET[1] = getBlacketValue(AEB_POS.UNDER2);
							BRACKET[2] = getBlacketValue(AEB_POS.UNDER1);
							BRACKET[0] = getBlacketValue(AEB_POS.JUST);
							BRACKET[3] = getBlacketValue(AEB_POS.OVER_1);
							BRACKET[4] = getBlacketValue(AEB_POS.OVER_2);
						} else if(validBracketCount == 7) {
							BRACKET[1] = getBlacketValue(AEB_POS.UNDER3);
							BRACKET[2] = getBlacketValue(AEB_POS.UNDER2);
							BRACKET[3] = getBlacketValue(AEB_POS.UNDER1);
							BRACKET[0] = getBlacketValue(AEB_POS.JUST);
							BRACKET[4] = getBlacketValue(AEB_POS.OVER_1);
							BRACKET[5] = getBlacketValue(AEB_POS.OVER_2);
							BRACKET[6] = getBlacketValue(AEB_POS.OVER_3);
						}

						// DispAeb must be below 7. A larger index throws, and update catches it
						// before any new image is set.
						dispDotList.Add(BRACKET[cameraController.CameraModel.DispAeb]);


						// BRACKET_UNDERの時（－から始まる）
					} else if(bracketing_sequence == 1) {	// -から始まる

						if(validBracketCount == 2) {
							if(cameraController.CameraModel.AEBracketType == (uint)AEBracketTypeValue.DOUBLE_OVER_TO_UNDER) {	 // +→0→-
								BRACKET[0]	= getBlacketValue(AEB_POS.JUST);
								BRACKET[1]	= getBlacketValue(AEB_POS.OVER_1);
							} else if(cameraController.CameraModel.AEBracketType == (uint)AEBracketTypeValue.DOUBLE_UNDER_TO_OVER) {	// -→0→+
								BRACKET[0]	= getBlacketValue(AEB_POS.UNDER1);
								BRACKET[1]	= getBlacketValue(AEB_POS.JUST);
							}
							else if( cameraController.CameraModel.AEBracketType == (uint)AEBracketTypeValue.SINGLE_SHOT )	// 1回露光　−　オーバー露光なので+←→−の捜査
							{
								BRACKET[0]	= getBlacketValue(AEB_POS.UNDER1);
								BRACKET[1]	= getBlacketValue(AEB_POS.JUST);
							}
						} else if(validBracketCount == 3) {
							BRACKET[0] = getBlacketValue(AEB_POS.UNDER1);
							BRACKET[1] = getBlacketValue(AEB_POS.JUST);
							BRACKET[2] = getBlacketValue(AEB_POS.OVER_1);
						} else if(validBracketCount == 5) {
							BRACKET[0] = getBlacketValue(AEB_POS.UNDER2);
							BRACKET[1] = getBlacketValue(AEB_POS.UNDER1);
							BRACKET[2] = getBlacketValue(AEB_POS.JUST);
							BRACKET[3] = getBlacketValue(AEB_POS.OVER_1);
							BRACKET[4] = getBlacketValue(AEB_POS.OVER_2);
						} else if(validBracketCount == 7) {
							BRACKET[0] = getBlacketValue(AEB_POS.UNDER3);
							BRACKET[1] = getBlacketValue(AEB_POS.UNDER2);
							BRACKET[2] = getBlacketValue(AEB_POS.UNDER1);
							BRACKET[3] = getBlacketValue(AEB_POS.JUST);
							BRACKET[4] = getBlacketValue(AEB_POS.OVER_1);
							BRACKET[5] = getBlacketValue(AEB_POS.OVER_2);
							BRACKET[6] = getBlacketValue(AEB_POS.OVER_3);
						}

						dispDotList.Add(BRACKET[cameraController.CameraModel.DispAeb]);

						// BRACKET_OVERの時（＋から始まる）
					} else if(bracketing_sequence == 2) {	// +から始まる

						if(validBracketCount == 2) {
							if(cameraController.CameraModel.AEBracketType == (uint)AEBracketTypeValue.DOUBLE_OVER_TO_UNDER) {	 // +→0→-
								BRACKET[0]	= getBlacketValue(AEB_POS.OVER_1);
								BRACKET[1]	= getBlacketValue(AEB_POS.JUST);
							} else if( cameraController.CameraModel.AEBracketType == (uint)AEBracketTypeValue.DOUBLE_UNDER_TO_OVER )	// -→0→+
							{
								BRACKET[0]	= getBlacketValue(AEB_POS.JUST);
								BRACKET[1]	= getBlacketValue(AEB_POS.UNDER1);
							}
							else if( cameraController.CameraModel.AEBracketType == (uint)AEBracketTypeValue.SINGLE_SHOT )	// 1回露光　−　オーバー露光なので+←→−の捜査
							{
								BRACKET[0]	= getBlacketValue(AEB_POS.OVER_1);
								BRACKET[1]	= getBlacketValue(AEB_POS.JUST);
							}
						} else if(validBracketCount == 3) {
							BRACKET[0] = getBlacketValue(AEB_POS.OVER_1);
							BRACKET[1] = getBlacketValue(AEB_POS.JUST);
							BRACKET[2] = getBlacketValue(AEB_POS.UNDER1);
						} else if(validBracketCount == 5) {
							BRACKET[0] = getBlacketValue(AEB_POS.OVER_2);
							BRACKET[1] = getBlacketValue(AEB_POS.OVER_1);
							BRACKET[2] = getBlacketValue(AEB_POS.JUST);
							BRACKET[3] = getBlacketValue(AEB_POS.UNDER1);
							BRACKET[4] = getBlacketValue(AEB_POS.UNDER2);
						} else if(validBracketCount == 7) {
							BRACKET[0] = getBlacketValue(AEB_POS.OVER_3);
							BRACKET[1] = getBlacketValue(AEB_POS.OVER_2);
							BRACKET[2] = getBlacketValue(AEB_POS.OVER_1);
							BRACKET[3] = getBlacketValue(AEB_POS.JUST);
							BRACKET[4] = getBlacketValue(AEB_POS.UNDER1);
							BRACKET[5] = getBlacketValue(AEB_POS.UNDER2);
							BRACKET[6] = getBlacketValue(AEB_POS.UNDER3);
						}

						dispDotList.Add(BRACKET[cameraController.CameraModel.DispAeb]);
					}
				} else {
					// Outside the bracket cases, only the metered value, clamped by getMesData, is
					// shown.
					dispDotList.Add(getMesData(mescomp.data));
				}
			}
		}

		/// <summary>
		/// Lets callers pass an AEB_POS; the uint overload also takes raw loop indices.
		/// </summary>
		private uint getBlacketValue(AEB_POS pos)
		{
			return this.getBlacketValue((uint)pos);
		}

		/// <summary>
		/// Returns the dot key for a bracket position: the metered value plus or minus k times
		/// aebValue (k = 1..3), snapped to the step grid and clamped. Example in 1/3 steps with
		/// mescomp 5 and aebValue 8 at UNDER1: 5 - 8 wraps to 0xFFFFFFFD, whose residue mod 8 is 5
		/// so snapping keeps it, and its low byte gives key 253.
		/// </summary>
		private uint getBlacketValue(uint pos)
		{
			if(pos == (int)AEB_POS.JUST) {
				return getMesData(mescomp.data);
			}

			uint	result_data	= 0;

			switch(pos) {
				case (int)AEB_POS.OVER_3:
					// When the metered value already clamps to the right arrow, every plus
					// position is the right arrow 25 too.
					if(getMesData(mescomp.data) == 25) {
						return 25;
					} else {
						// Adds to the raw mescomp.data rather than its masked value; the final
						// getMesData drops the higher bits.
						result_data = mescomp.data + calcExposureLevel(aebValue * 3);
					}
					break;

				case (int)AEB_POS.OVER_2:
					if(getMesData(mescomp.data) == 25) {
						return 25;
					} else {
						result_data = mescomp.data + calcExposureLevel(aebValue * 2);
					}
					break;
				case (int)AEB_POS.OVER_1:
					if(getMesData(mescomp.data) == 25) {
						return 25;
					} else {
						result_data = mescomp.data + calcExposureLevel(aebValue);
					}
					break;
				case (int)AEB_POS.UNDER1:
					// Mirror case: when the metered value clamps to the left arrow 231, every
					// minus position stays there.
					if(getMesData(mescomp.data) == 231) {
						return 231;
					} else {
						// The subtraction can wrap below zero. Because 2^32 is a multiple of 256,
						// the low byte after wrapping equals the byte difference; for example 3 -
						// 8 gives low byte 251.
						result_data = mescomp.data - calcExposureLevel(aebValue);
					}
					break;
				case (int)AEB_POS.UNDER2:
					if(getMesData(mescomp.data) == 231) {
						return 231;
					} else {
						result_data = mescomp.data - calcExposureLevel(aebValue * 2);
					}
					break;
				case (int)AEB_POS.UNDER3:
					if(getMesData(mescomp.data) == 231) {
						return 231;
					} else {
						result_data = mescomp.data - calcExposureLevel(aebValue * 3);
					}
					break;
				case (int)AEB_POS.JUST:
				default:
					break;
			}

			// In 1/3 steps the sum is snapped again, because two snapped values can add up off the
			// grid: 3 + 3 = 6 becomes 5.
			if((int)cameraController.CameraModel.SpecialProperty("expLevelInc") == 0) {//1/3段
				result_data = this.calcExposureLevel(result_data);
			}

			return getMesData(result_data);
		}

		/// <summary>
		/// Snaps a value onto the 1/3 step grid, whose residues mod 8 are 0, 3 and 5. Residue 1
		/// goes down to 0, 2 up to 3, 6 down to 5 and 7 up to 8, while 0, 3, 4 and 5 pass
		/// unchanged. For example 3 times 3 is 9 and becomes 8, and 5 times 2 is 10 and becomes 11.
		/// </summary>
		private uint calcExposureLevel(uint comp)
		{
			uint	expComp	= comp;

			// 最後の数値から特殊段刻みの計算をしてはいけない　絶対↓
			if(expComp % 8 == 1) {
				expComp = expComp - 1;
			} else if(expComp % 8 == 2) {
				expComp = expComp + 1;
			} else if(expComp % 8 == 6) {
				expComp = expComp - 1;
			} else if(expComp % 8 == 7) {
				expComp = expComp + 1;
			}

			return expComp;
		} 

		/// <summary>
		/// Clamps to the drawable range using only the low byte. 0..24 (plus side) and 232..255
		/// (minus side) pass through, 25..128 becomes the right arrow 25 and 129..231 the left
		/// arrow 231. Example: 0x11D masks to 29 and returns 25.
		/// </summary>
		private uint getMesData(uint mes)
		{
			uint	result	= 0;

			uint	mesData	= 0xFF & mes;
			if (24 < mesData && mesData <= 128) {
				result = 25;
			}
			else if (128 < mesData && mesData < 232) {
				result = 231;
			}
			else {
				result = mesData;
			}

			return result;
		}

		/// <summary>
		/// Runs on the UI thread, re-posting itself with BeginInvoke when called from another
		/// thread. COMPDOT and MESCOMP are stored in either mode, so a mode switch has data to
		/// draw, but each triggers a redraw only in the mode that uses it.
		/// </summary>
		private void updateDispInfo(object sender, DispInfoChangedEventArgs e)
		{
			if( this.InvokeRequired )
			{
				this.BeginInvoke(new DispInfoChangedEventHandler(updateDispInfo), new object[] { sender, e });
				return;
			}

			// IDs 0 and AEB carry no stored data here; they only trigger a redraw, in either mode.
			if (e.DispInfoID == (EDSDK.EdsDispInfoID)0) {	 				// for EC:5
				update(cameraController.CameraModel.AEMode);
			}

			if (e.DispInfoID == EDSDK.EdsDispInfoID.AEB) {
				update(cameraController.CameraModel.AEMode);
			}

			if(e.DispInfoID == EDSDK.EdsDispInfoID.COMPDOT) {
				compdot = (EDSDK.EdsDispInfo_Standard)e.Data;
				if(cameraController.CameraModel.TypeOfRealTimeExposure  == (uint)CameraModel.TypeOfRealTimeExposureValue.ExposureComp) {
					update(cameraController.CameraModel.AEMode);
				}
			}
			if(e.DispInfoID == EDSDK.EdsDispInfoID.MESCOMP) {
				mescomp = (EDSDK.EdsDispInfo_Standard)e.Data;
				if(cameraController.CameraModel.TypeOfRealTimeExposure  == (uint)CameraModel.TypeOfRealTimeExposureValue.AEBracket) {
					update(cameraController.CameraModel.AEMode);
				}
			}
		}

		/// <summary>
		/// Builds a fresh image each time, the scale background and then the dots, and passes it to
		/// olc. It does nothing until a camera controller is set.
		/// </summary>
		private void drowCompDot()
		{
			if(cameraController == null)
				return;

			Image	baseScaleImage = this.DrawBackGroundImage();

			Image	temp_image;
			temp_image = drawCompDotImage(baseScaleImage);

			olc.setOlcImage(temp_image);
		}

		/// <summary>
		/// Draws onto back_img itself, returns it and also sets the compStep field in bracket mode.
		/// Compensation mode always uses the 1/3 layout, which matches the keys its bitmask
		/// produces. Keys in dispDotList that are not in the chosen layout are not drawn.
		/// </summary>
		private Image drawCompDotImage(Image back_img)
		{
			Image	point		= CaptureResource.EU_EXP_POINT_STEP3_N;
			Image	left_point	= CaptureResource.EU_EXP_ARROW_LEFT_N;	
			Image	right_point	= CaptureResource.EU_EXP_ARROW_RIGHT_N;	

			Graphics	g	= Graphics.FromImage(back_img);
			KeyValuePair<int, Point>[] LocationPosCompDot	= LocationPosCompDot_1_3;

			if(cameraController.CameraModel.TypeOfRealTimeExposure == (uint)CameraModel.TypeOfRealTimeExposureValue.AEBracket) {
				compStep	= CheckCompStep();
				if(compStep == CompStep.COMP_STEP_1_2) {
					LocationPosCompDot	= LocationPosCompDot_1_2;
				}
			}

			// Walks the layout rather than the list, so dots are drawn left to right and a
			// duplicated key is drawn once.
			foreach(KeyValuePair<int, Point> val in LocationPosCompDot) {
				if(dispDotList.Contains((uint)val.Key)) {
					if(val.Key == 25) {		// right strong
						g.DrawImage(right_point, val.Value.X, val.Value.Y, right_point.Width, right_point.Height);
					} else if(val.Key == 231) {	// left strong
						g.DrawImage(left_point, val.Value.X, val.Value.Y, left_point.Width, left_point.Height);
					} else {
						g.DrawImage(point, val.Value.X, val.Value.Y, point.Width, point.Height);	// normal
					}
				}
			}

			g.Dispose();

			return back_img;
		}

		/// <summary>
		/// Each property ID has its own branch, which re-posts to the UI thread only when that ID
		/// matches. After BeginInvoke the whole method runs again on the UI thread and reaches the
		/// same branch.
		/// </summary>
		private void updateValue(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyID == EDSDK.PropID_ExposureCompensation) {
				if( this.InvokeRequired )
				{
					this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
					return;
				}

				olc.CurrentValue = (uint)e.Data;
				propertyList.CurrentValue = (uint)e.Data;
				updateButton();
				this.Invalidate();
			}

			// 1038 carries the bracket amount that getBlacketValue multiplies. Assigning
			// olc.CurrentValue to itself runs its setter again with the unchanged value.
			if (e.PropertyID == 1038) {		// AEBracket
				if( this.InvokeRequired )
				{
					this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
					return;
				}

				aebValue = (uint)e.Data;

				aebList.CurrentValue = (uint)e.Data;
				olc.CurrentValue = olc.CurrentValue;
				updateButton();
				this.Invalidate();
			}

			if (e.PropertyID == 16778300) {
				if( this.InvokeRequired )
				{
					this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
					return;
				}

				updateButton();
				this.Invalidate();
			}

			if (e.PropertyID == EDSDK.PropID_CFn) {	 
				if( this.InvokeRequired )
				{
					this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
					return;
				}

				olc.CurrentValue = olc.CurrentValue;
				updateButton();
				this.Invalidate();
			}

			if (e.PropertyID == EDSDK.PropID_AEMode) {	 
				if( this.InvokeRequired )
				{
					this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
					return;
				}

				// Uses the mode carried by the event rather than the model's stored AEMode.
				uint av = (uint)e.Data;
				update(av);
				this.Invalidate();
			}

			if (e.PropertyID == EDSDK.PropID_Evf_OutputDevice) {
				if( this.InvokeRequired )
				{
					this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
					return;
				}

				// sender is cast to CameraModel, so this branch and the next expect the camera
				// model as sender.
				update(((CameraModel)sender).AEMode);
				this.Invalidate();
			}

			if (e.PropertyID == EDSDK.PropID_Evf_ViewType) {
				if( this.InvokeRequired )
				{
					this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
					return;
				}

				update(((CameraModel)sender).AEMode);
				this.Invalidate();
			}
		}

		/// <summary>
		/// Copies the first NumElements entries of the bracket property's description into
		/// aebList's available values.
		/// </summary>
		private void updateList(object sender, PropertyDescChangedEventArgs e)
		{
			if (e.PropertyID == 1038) {
				if( this.InvokeRequired )
				{
					this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
					return;
				}

				List<UInt32> temp = new List<UInt32>();

				for (int i = 0; i < e.PropertyDesc.NumElements; i++)
				{
					temp.Add((uint)e.PropertyDesc.PropDesc[i]);
				}

				aebList.AvailableList = temp;

				updateButton();
				this.Invalidate();
			}
		}

		/// <summary>
		/// Decides visibility, and only when visible rebuilds and draws the dots. Visible needs
		/// manual mode, DispState 2 or 3 and a Tv other than bulb. IsAfterEC412 with a nonzero
		/// DispAeb shows the control regardless, and that is the only way DispState 1 reaches
		/// updateDispDotList. Any exception, such as a missing special property being unboxed to
		/// int, is caught here and ends the update.
		/// </summary>
		private void update(uint aeMode)
		{
			try {
				this.Visible =
				(aeMode == EDSDK.AEMode_Manual) && ((cameraController.CameraModel.DispState == 2) || 
				(cameraController.CameraModel.DispState == 3)) && (!(cameraController.CameraModel.Tv == EDSDK.Tv_Bulb));


				if(cameraController.CameraModel.IsAfterEC412 && cameraController.CameraModel.DispAeb != 0) {
					this.Visible = true;
				}

				if (this.Visible) {	// 表示する時は表示する項目を取得し表示する。
					this.BringToFront();
					updateDispDotList();
					// With no dots, olc keeps its previous image.
					if (dispDotList.Count > 0)
					{
						drowCompDot();
					}

					this.Invalidate();
				}
			} catch {
				// do nothing
			}
		}
		
		/// <summary>
		/// Names are compared ignoring case. The stored fields mirror the camera's replies, while
		/// the bracket drawing reads the same values directly from the camera model.
		/// </summary>
		private void specialPropertyEventHandler(object sender, SpecialPropertyChangedEventArgs e)
		{
			if( this.InvokeRequired )
			{
				this.BeginInvoke(new SpecialPropertyChangedEventHandler(specialPropertyEventHandler), new object[] { sender, e });
				return;
			}

			if(String.Compare(e.SpecialProperty, "bracketing sequence", true) == 0) {
				bracketing_sequence = (int)e.Data;
				this.Invalidate();
			}
			if(String.Compare(e.SpecialProperty, "number of bracketed shots", true) == 0) {
				int[]	buffer_bracket_shots_num = (int[])e.Data;
				bracket_shots_num = buffer_bracket_shots_num[0];
				this.Invalidate();
			}
		}


		/// <summary>
		/// olc draws the current image over whatever the base paints.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (olc != null) {
				olc.OnPaint(this, e);
			}
		}

		/// <summary>
		/// Looks up a named object in this assembly's CaptureResource resources and casts it to
		/// Bitmap; a name that is not found gives null.
		/// </summary>
		private Bitmap getBitmapFromString(string res_str)
		{
			Assembly		myAssembly = this.GetType().Assembly;
			ResourceManager m_rm;
			m_rm = new ResourceManager("BellaLin.CaptureResource", myAssembly);
			return (Bitmap)m_rm.GetObject(res_str);
		}

		/// <summary>
		/// Returns a new bitmap with the width of the general panel and the height of the chosen
		/// scale, with the scale drawn at the origin; any part wider than that is cut off. Bracket
		/// mode picks the 1/2 or 1/3 scale, and compensation mode always the 1/3 one.
		/// </summary>
		private Image getScaleImage()
		{
			Image ret_img	= CaptureResource.EU_REALTIME_EXP_PANEL_STEP3_1_3_N;

			if(cameraController.CameraModel.TypeOfRealTimeExposure == (uint)CameraModel.TypeOfRealTimeExposureValue.AEBracket) {
				compStep	= CheckCompStep();
				if(compStep == CompStep.COMP_STEP_1_2) {
					ret_img = CaptureResource.EU_REALTIME_EXP_PANEL_STEP3_1_2_N;
				} else if(compStep == CompStep.COMP_STEP_1_3) {
					ret_img = CaptureResource.EU_REALTIME_EXP_PANEL_STEP3_1_3_N;
				}
			}

			Bitmap	ret_bitmap = new Bitmap(CaptureResource.EU_EXP_PANEL_N.Width, ret_img.Height);
			Graphics	g	= Graphics.FromImage(ret_bitmap);
			g.DrawImage(ret_img, 0, 0, ret_img.Width, ret_img.Height);
			g.Dispose();

			return ret_bitmap;
		}

		/// <summary>
		/// Draws the scale onto a control-sized bitmap shifted one pixel up and left, so the
		/// scale's top row and left column fall outside.
		/// </summary>
		private Image DrawBackGroundImage()
		{
			Bitmap	ret_bitmap = new Bitmap(this.Width, this.Height);
			Graphics	g	= Graphics.FromImage(ret_bitmap);
			Image	temp_img;
			temp_img	= getScaleImage();
			g.DrawImage(temp_img, -1, -1, temp_img.Width, temp_img.Height);
			g.Dispose();
			return ret_bitmap;
		}

		/// <summary>
		/// Lists offsets from the metered value: 0 and aebValue, plus the doubled and tripled
		/// amounts fitted to the 1/3 grid for 5 or 7 shots. With aebValue 3, 5 shots give 0, 3, 5
		/// and 7 shots give 0, 3, 5, 8; aebValue 5 with 7 shots gives 0, 5, 11, 16. Amounts outside
		/// the listed sets add nothing after aebValue, and other counts return only 0 and aebValue.
		/// </summary>
		private List<int> getBracketNumList(int bracket_num)
		{
			List<int>	ret_list = new List<int>();

			ret_list.Add(0);
			ret_list.Add((int)aebValue);

			switch (bracket_num) {
				case 5:
					// 範囲外の数値をbracketingnumに入れない
					if(aebValue % 4 == 0) {										// 4の倍数
						ret_list.Add((int)aebValue * 2);
					} else if(aebValue == 3 || aebValue == 11 || aebValue == 19) {
						ret_list.Add((int)aebValue * 2 - 1);
					} else if(aebValue == 5 || aebValue == 13 || aebValue == 21) {
						ret_list.Add((int)aebValue * 2 + 1);
					}
					break;
				case 7:
					if(aebValue % 4 == 0) {										// 4の倍数
						ret_list.Add((int)aebValue * 2);
						ret_list.Add((int)aebValue * 3);
					} else if(aebValue == 3 || aebValue == 11 || aebValue == 19) {
						ret_list.Add((int)aebValue * 2 - 1);
						ret_list.Add((int)aebValue * 3 - 1);
					} else if(aebValue == 5 || aebValue == 13 || aebValue == 21) {
						ret_list.Add((int)aebValue * 2 + 1);
						ret_list.Add((int)aebValue * 3 + 1);
					}
					break;
				case 2:
				case 3:
				case 4:
					break;
			}
			return ret_list;
		}

		/// <summary>
		/// expLevelInc 1 means 1/2 steps, and any other value gives 1/3 steps. A missing property
		/// throws when cast to int.
		/// </summary>
		private CompStep CheckCompStep() 
		{
			CompStep	compStep	= CompStep.COMP_STEP_1_3;

			if((int)cameraController.CameraModel.SpecialProperty("expLevelInc") == 1) {	// 1/2段
				compStep	= CompStep.COMP_STEP_1_2;
			} else {
				compStep	= CompStep.COMP_STEP_1_3;
			}

			return compStep;
		}

		private void updateImageFromCurrentValEventHandler(object sender, EventArgs e)
		{
		}
	
		/// <summary>AEBracketType of a two-shot bracket: the side it takes (1 minus, 2 plus; the AEB pop-up sets them).</summary>
		private enum AEBracketTypeValue : uint { DOUBLE_UNDER_TO_OVER = 1, DOUBLE_OVER_TO_UNDER = 2, SINGLE_SHOT = 3 }
	}
}
