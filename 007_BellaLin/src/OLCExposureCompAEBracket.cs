/*
 * Implements a 224×32 item that shows and changes a camera's exposure compensation and, when the
 * camera model reports AEB support, its AE bracketing amount. Camera events reach updateValue,
 * updateList and specialPropertyEventHandler, which move to the UI thread, copy values into
 * propertyList, aebList, aebValue and the bracket settings, and then refresh visibility and
 * buttons. All painting goes through the OLCWindow in olc. Without AEB, setCameraController fills
 * it with a prebuilt image set for each compensation value. With AEB,
 * updateImageFromCurrentValEventHandler composes a picture from a sliding scale and bracket marks.
 * Input (prev/next/first/last, Shift with the wheel or arrow keys, Enter) sends values through
 * cameraController.actionPerformed, so setCameraController must run before it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using EDSDKLib;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Resources;

namespace BellaLin
{
    /// <summary>
    /// Exposure compensation / AE bracketing item
    /// </summary>
    internal class OLCExposureCompAEBracket : OLCItem
    {
        /// <summary>
        /// Pixel distances used by calcScaleShiftValue: a one-third step, a half step, a whole
        /// step, and the x offset of the scale at zero. These initial values only hold until
        /// initShiftValue replaces all four for the connected camera. setCameraController calls
        /// initShiftValue on its AEB path, and that is the only path on which the shifted scale
        /// gets drawn.
        /// </summary>
        private int scale_shift_1_3 = 11;
        private int scale_shift_1_2 = 16;
        private int scale_shift_1 = 33;
        private int scale_shift_offset = -167;

        /// <summary>
        /// Compensation step
        /// </summary>
        private enum CompStep : uint
        {
            /// <summary>
            /// This member is zero, so compStep holds it until CheckCompStep first runs. Until a
            /// compensation description arrives, the 1/3 scale images and 1/3 location tables are
            /// therefore the ones selected.
            /// </summary>
            COMP_STEP_1_3 = 0,
            COMP_STEP_1_2,
        }

        /// <summary>
        /// Current compensation step
        /// </summary>
        private CompStep compStep;

        /// <summary>
        /// Y position of the points
        /// </summary>
        private const int POINT_Y_POS = 22;

            
        /// <summary>
        /// Components
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public OLCExposureCompAEBracket()
        {
            // Initialize creates propertyList, aebList and olc at construction, so the handlers
            // below use them without null checks. cameraController stays null until
            // setCameraController is called.
            Initialize();
        }

        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose. When disposing is false
            // the call goes straight to the base class.
            if (disposing)
            {
                // components can be null here when no container was ever created, so the check
                // keeps Dispose from throwing in that case.
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        #region AEB settings
        /// <summary>
        /// Number of bracketed shots
        /// </summary>
        private int bracket_shots_num = 3;
        /// <summary>
        /// Bracketing sequence
        /// </summary>
        private int bracketing_sequence;
        #endregion

        #region Fields
        /// <summary>
        /// Exposure compensation values
        /// </summary>
        private PropertyList<uint> propertyList;
        /// <summary>
        /// AE bracketing values
        /// </summary>
        private PropertyList<uint> aebList;
        /// <summary>
        /// OLC window
        /// </summary>
        private OLCWindow<uint> olc;
        /// <summary>
        /// Camera controller
        /// </summary>
        private CameraController cameraController;
        /// <summary>
        /// Current AE bracketing value
        /// </summary>
        private uint aebValue = 0;
        #endregion

        /// <summary>
        /// Mark positions used with the 1/3 step when IsExposureComp2Step is set. Each key is a
        /// bracket offset in the units calcScaleShiftValue counts (8 per whole step), and each
        /// point is an x position on the point row. Keys are mirrored around the centre entry (key
        /// 0 at x = 107), so a key produced by getBracketNumList matches twice, once on each side.
        /// Here the keys run up to 16, which is the limit drawOverArrow uses for this scale, and
        /// the points are 15 px apart.
        /// </summary>
        static readonly KeyValuePair<int, Point>[] LocationPosStep2_1_3 = new[]
       {
            new KeyValuePair<int, Point>(16,new Point(17, POINT_Y_POS)),
            new KeyValuePair<int, Point>(13,new Point(32, POINT_Y_POS)),
            new KeyValuePair<int, Point>(11,new Point(47, POINT_Y_POS)),
            new KeyValuePair<int, Point>(8,new Point(62, POINT_Y_POS)),
            new KeyValuePair<int, Point>(5,new Point(77, POINT_Y_POS)),
            new KeyValuePair<int, Point>(3,new Point(92, POINT_Y_POS)),
            new KeyValuePair<int, Point>(0,new Point(107, POINT_Y_POS)),
            new KeyValuePair<int, Point>(3,new Point(122, POINT_Y_POS)),
            new KeyValuePair<int, Point>(5,new Point(137, POINT_Y_POS)),
            new KeyValuePair<int, Point>(8,new Point(152, POINT_Y_POS)),
            new KeyValuePair<int, Point>(11,new Point(167, POINT_Y_POS)),
            new KeyValuePair<int, Point>(13,new Point(182, POINT_Y_POS)),
            new KeyValuePair<int, Point>(16,new Point(197, POINT_Y_POS)), 
       };

        /// <summary>
        /// Half-step counterpart of the table above, with keys at multiples of 4 up to 16. The gaps
        /// alternate between 25 and 20 px (17, 42, 62, 87, 107), so the whole-step marks 8 and 16
        /// line up with x = 62 and x = 17 in the 1/3 table.
        /// </summary>
        static readonly KeyValuePair<int, Point>[] LocationPosStep2_1_2 = new[]
       {
            new KeyValuePair<int, Point>(16,new Point(17, POINT_Y_POS)),
            new KeyValuePair<int, Point>(12,new Point(42, POINT_Y_POS)),
            new KeyValuePair<int, Point>(8,new Point(62, POINT_Y_POS)),
            new KeyValuePair<int, Point>(4,new Point(87, POINT_Y_POS)),
            new KeyValuePair<int, Point>(0,new Point(107, POINT_Y_POS)),
            new KeyValuePair<int, Point>(4,new Point(127, POINT_Y_POS)),
            new KeyValuePair<int, Point>(8,new Point(152, POINT_Y_POS)),
            new KeyValuePair<int, Point>(12,new Point(172, POINT_Y_POS)),
            new KeyValuePair<int, Point>(16,new Point(197, POINT_Y_POS)),
       };

        /// <summary>
        /// The 1/3 table for cameras without IsExposureComp2Step. It has 19 entries 10 px apart,
        /// and its keys reach 24, the larger limit drawOverArrow applies to this scale. The outer
        /// ends stay at x = 17 and x = 197, so the wider range is drawn in the same width.
        /// </summary>
        static readonly KeyValuePair<int, Point>[] LocationPosStep3_1_3 = new[]
       {
            new KeyValuePair<int, Point>(24,new Point(17, POINT_Y_POS)),
            new KeyValuePair<int, Point>(21,new Point(27, POINT_Y_POS)),
            new KeyValuePair<int, Point>(19,new Point(37, POINT_Y_POS)),
            new KeyValuePair<int, Point>(16,new Point(47, POINT_Y_POS)),
            new KeyValuePair<int, Point>(13,new Point(57, POINT_Y_POS)),
            new KeyValuePair<int, Point>(11,new Point(67, POINT_Y_POS)),
            new KeyValuePair<int, Point>(8,new Point(77, POINT_Y_POS)),
            new KeyValuePair<int, Point>(5,new Point(87, POINT_Y_POS)),
            new KeyValuePair<int, Point>(3,new Point(97, POINT_Y_POS)),
            new KeyValuePair<int, Point>(0,new Point(107, POINT_Y_POS)),
            new KeyValuePair<int, Point>(3,new Point(117, POINT_Y_POS)),
            new KeyValuePair<int, Point>(5,new Point(127, POINT_Y_POS)),
            new KeyValuePair<int, Point>(8,new Point(137, POINT_Y_POS)),
            new KeyValuePair<int, Point>(11,new Point(147, POINT_Y_POS)),
            new KeyValuePair<int, Point>(13,new Point(157, POINT_Y_POS)),
            new KeyValuePair<int, Point>(16,new Point(167, POINT_Y_POS)),
            new KeyValuePair<int, Point>(19,new Point(177, POINT_Y_POS)),
            new KeyValuePair<int, Point>(21,new Point(187, POINT_Y_POS)),
            new KeyValuePair<int, Point>(24,new Point(197, POINT_Y_POS)),
       };

        /// <summary>
        /// Half-step table for cameras without IsExposureComp2Step. Keys are multiples of 4 up to
        /// 24 and the points are 15 px apart, mirrored around key 0 at x = 107.
        /// </summary>
        static readonly KeyValuePair<int, Point>[] LocationPosStep3_1_2 = new[]
       {
            new KeyValuePair<int, Point>(24,new Point(17, POINT_Y_POS)),
            new KeyValuePair<int, Point>(20,new Point(32, POINT_Y_POS)),
            new KeyValuePair<int, Point>(16,new Point(47, POINT_Y_POS)),
            new KeyValuePair<int, Point>(12,new Point(62, POINT_Y_POS)),
            new KeyValuePair<int, Point>(8,new Point(77, POINT_Y_POS)),
            new KeyValuePair<int, Point>(4,new Point(92, POINT_Y_POS)),
            new KeyValuePair<int, Point>(0,new Point(107, POINT_Y_POS)),
            new KeyValuePair<int, Point>(4,new Point(122, POINT_Y_POS)),
            new KeyValuePair<int, Point>(8,new Point(137, POINT_Y_POS)),
            new KeyValuePair<int, Point>(12,new Point(152, POINT_Y_POS)),
            new KeyValuePair<int, Point>(16,new Point(167, POINT_Y_POS)),
            new KeyValuePair<int, Point>(20,new Point(182, POINT_Y_POS)),
            new KeyValuePair<int, Point>(24,new Point(197, POINT_Y_POS)), 
       };

        #region Initialization
        /// <summary>
        /// Initialize
        /// </summary>
        private void Initialize()
        {
            // This size is passed on to the OLC window a few statements later by setOlcSize, so
            // the assignment has to come first. It also fixes the 224 px width that the arrow
            // positions in drawOverArrow sit inside.
            Size = new System.Drawing.Size(224, 32);

            // Both lists start empty. updateList fills them from the camera's property
            // descriptions, and canPrev and the other queries depend only on what these lists
            // hold.
            propertyList = new PropertyList<uint>();

            aebList = new PropertyList<uint>();

            olc = new OLCWindow<uint>();
            // The window receives every status change this item raises. Its painting can then
            // follow the same Normal, MouseOver, Focused and Disable states that the image-picking
            // methods in this class switch on.
            StatusChanged += new EventHandler(olc.StatusChanged);
            olc.setOlcSize(Size);
        }

        /// <summary>
        /// Create the images for 1/3 step compensation
        /// </summary>
        private void createExposureCompStep3()
        {
            // Positions registered earlier are cleared first. The keys returned by
            // addChildLocation below are the names the image arrays use to place each picture.
            olc.clearChildLocation();

            // spos00 at the origin carries the panel. The nineteen positions after it lie on the
            // point row 11 px apart, from x = 8 to x = 206, and spos10 sits at x = 107, the centre
            // where value 0 is drawn.
            string spos00 = olc.addChildLocation(new Point(0, 0));
            string spos01 = olc.addChildLocation(new Point(8, POINT_Y_POS));
            string spos02 = olc.addChildLocation(new Point(19, POINT_Y_POS));
            string spos03 = olc.addChildLocation(new Point(30, POINT_Y_POS));
            string spos04 = olc.addChildLocation(new Point(41, POINT_Y_POS));
            string spos05 = olc.addChildLocation(new Point(52, POINT_Y_POS));
            string spos06 = olc.addChildLocation(new Point(63, POINT_Y_POS));
            string spos07 = olc.addChildLocation(new Point(74, POINT_Y_POS));
            string spos08 = olc.addChildLocation(new Point(85, POINT_Y_POS));
            string spos09 = olc.addChildLocation(new Point(96, POINT_Y_POS));
            string spos10 = olc.addChildLocation(new Point(107, POINT_Y_POS));
            string spos11 = olc.addChildLocation(new Point(118, POINT_Y_POS));
            string spos12 = olc.addChildLocation(new Point(129, POINT_Y_POS));
            string spos13 = olc.addChildLocation(new Point(140, POINT_Y_POS));
            string spos14 = olc.addChildLocation(new Point(151, POINT_Y_POS));
            string spos15 = olc.addChildLocation(new Point(162, POINT_Y_POS));
            string spos16 = olc.addChildLocation(new Point(173, POINT_Y_POS));
            string spos17 = olc.addChildLocation(new Point(184, POINT_Y_POS));
            string spos18 = olc.addChildLocation(new Point(195, POINT_Y_POS));
            string spos19 = olc.addChildLocation(new Point(206, POINT_Y_POS));

            // Point images
            string point_n = "EU_EXP_POINT_STEP3_N";
            string point_r = "EU_EXP_POINT_STEP3_R";
            string point_c = "EU_EXP_POINT_STEP3_C";
            string point_d = "EU_EXP_POINT_STEP3_D";
            // Panel images
            string panel_n = "EU_EXP_PANEL_STEP3_N";
            string panel_r = "EU_EXP_PANEL_STEP3_R";
            string panel_c = "EU_EXP_PANEL_STEP3_C";
            string panel_d = "EU_EXP_PANEL_STEP3_D";

            #region -3
            // Each value is registered four times, once for each item status. The string array
            // alternates a location key and a resource name: first the panel at spos00, then the
            // point at that value's position. The _N, _R, _C and _D names go with addNormal,
            // addMouseOver, addFocused and addDisable, in that order.
            olc.addNormal((int)232, new string[] {spos00, panel_n
                                                , spos01, point_n
            });
            olc.addMouseOver((int)232, new string[] {spos00, panel_r
                                                , spos01, point_r
            });
            olc.addFocused((int)232, new string[] {spos00, panel_c
                                                , spos01, point_c
            });
            olc.addDisable((int)232, new string[] {spos00, panel_d
                                                , spos01, point_d
            });
            #endregion

            #region -2.7
            olc.addNormal((int)235, new string[] {spos00, panel_n
                                                , spos02, point_n
            });
            olc.addMouseOver((int)235, new string[] {spos00, panel_r
                                                , spos02, point_r
            });
            olc.addFocused((int)235, new string[] {spos00, panel_c
                                                , spos02, point_c
            });
            olc.addDisable((int)235, new string[] {spos00, panel_d
                                                , spos02, point_d
            });

            // A value lying between two marks, such as 236, lights both neighbouring positions
            // (spos02 and spos03). Values 244, 252, 4, 12 and 20 follow the same pattern on their
            // own neighbouring pairs.
            olc.addNormal((int)236, new string[] {spos00, panel_n
                                                , spos02, point_n
                                                , spos03, point_n
            });
            olc.addMouseOver((int)236, new string[] {spos00, panel_r
                                                , spos02, point_r
                                                , spos03, point_r
            });
            olc.addFocused((int)236, new string[] {spos00, panel_c
                                                , spos02, point_c
                                                , spos03, point_c
            });
            olc.addDisable((int)236, new string[] {spos00, panel_d
                                                , spos02, point_d
                                                , spos03, point_d
            });

            olc.addNormal((int)237, new string[] {spos00, panel_n
                                                , spos03, point_n
            });
            olc.addMouseOver((int)237, new string[] {spos00, panel_r
                                                , spos03, point_r
            });
            olc.addFocused((int)237, new string[] {spos00, panel_c
                                                , spos03, point_c
            });
            olc.addDisable((int)237, new string[] {spos00, panel_d
                                                , spos03, point_d
            });
            #endregion

            #region -2
            // Negative codes are 0x100 minus the magnitude, the same rule calcScaleShiftValue
            // applies, so 240 stands for 16 below zero. It sits on spos04 at x = 41, 66 px left of
            // centre, which mirrors value 16 on spos16 at x = 173.
            olc.addNormal((int)240, new string[] {spos00, panel_n
                                                , spos04, point_n
            });
            olc.addMouseOver((int)240, new string[] {spos00, panel_r
                                                , spos04, point_r
            });
            olc.addFocused((int)240, new string[] {spos00, panel_c
                                                , spos04, point_c
            });
            olc.addDisable((int)240, new string[] {spos00, panel_d
                                                , spos04, point_d
            });
            #endregion

            #region -1.3
            olc.addNormal((int)243, new string[] {spos00, panel_n
                                                , spos05, point_n
            });
            olc.addMouseOver((int)243, new string[] {spos00, panel_r
                                                , spos05, point_r
            });
            olc.addFocused((int)243, new string[] {spos00, panel_c
                                                , spos05, point_c
            });
            olc.addDisable((int)243, new string[] {spos00, panel_d
                                                , spos05, point_d
            });

            olc.addNormal((int)244, new string[] {spos00, panel_n
                                                , spos05, point_n
                                                , spos06, point_n
            });
            olc.addMouseOver((int)244, new string[] {spos00, panel_r
                                                , spos05, point_r
                                                , spos06, point_r
            });
            olc.addFocused((int)244, new string[] {spos00, panel_c
                                                , spos05, point_c
                                                , spos06, point_c
            });
            olc.addDisable((int)244, new string[] {spos00, panel_d
                                                , spos05, point_d
                                                , spos06, point_d
            });

            olc.addNormal((int)245, new string[] {spos00, panel_n
                                                , spos06, point_n
            });
            olc.addMouseOver((int)245, new string[] {spos00, panel_r
                                                , spos06, point_r
            });
            olc.addFocused((int)245, new string[] {spos00, panel_c
                                                , spos06, point_c
            });
            olc.addDisable((int)245, new string[] {spos00, panel_d
                                                , spos06, point_d
            });
            #endregion

            #region -1
            olc.addNormal((int)248, new string[] {spos00, panel_n
                                                , spos07, point_n
            });
            olc.addMouseOver((int)248, new string[] {spos00, panel_r
                                                , spos07, point_r
            });
            olc.addFocused((int)248, new string[] {spos00, panel_c
                                                , spos07, point_c
            });
            olc.addDisable((int)248, new string[] {spos00, panel_d
                                                , spos07, point_d
            });
            #endregion

            #region -0.7
            olc.addNormal((int)251, new string[] {spos00, panel_n
                                                , spos08, point_n
            });
            olc.addMouseOver((int)251, new string[] {spos00, panel_r
                                                , spos08, point_r
            });
            olc.addFocused((int)251, new string[] {spos00, panel_c
                                                , spos08, point_c
            });
            olc.addDisable((int)251, new string[] {spos00, panel_d
                                                , spos08, point_d
            });


            olc.addNormal((int)252, new string[] {spos00, panel_n
                                                , spos08, point_n
                                                , spos09, point_n
            });
            olc.addMouseOver((int)252, new string[] {spos00, panel_r
                                                , spos08, point_r
                                                , spos09, point_r
            });
            olc.addFocused((int)252, new string[] {spos00, panel_c
                                                , spos08, point_c
                                                , spos09, point_c
            });
            olc.addDisable((int)252, new string[] {spos00, panel_d
                                                , spos08, point_d
                                                , spos09, point_d
            });

            olc.addNormal((int)253, new string[] {spos00, panel_n
                                                , spos09, point_n
            });
            olc.addMouseOver((int)253, new string[] {spos00, panel_r
                                                , spos09, point_r
            });
            olc.addFocused((int)253, new string[] {spos00, panel_c
                                                , spos09, point_c
            });
            olc.addDisable((int)253, new string[] {spos00, panel_d
                                                , spos09, point_d
            });
            #endregion

            #region 0
            // Value 0 uses spos10 at x = 107, the same x as key 0 in every location table. The
            // prebuilt images and the composed bracket marks therefore share a centre.
            olc.addNormal((int)0, new string[] {spos00, panel_n
                                                , spos10, point_n
            });
            olc.addMouseOver((int)0, new string[] {spos00, panel_r
                                                , spos10, point_r
            });
            olc.addFocused((int)0, new string[] {spos00, panel_c
                                                , spos10, point_c
            });
            olc.addDisable((int)0, new string[] {spos00, panel_d
                                                , spos10, point_d
            });
            #endregion

            #region 0.3
            olc.addNormal((int)3, new string[] {spos00, panel_n
                                                , spos11, point_n
            });
            olc.addMouseOver((int)3, new string[] {spos00, panel_r
                                                , spos11, point_r
            });
            olc.addFocused((int)3, new string[] {spos00, panel_c
                                                , spos11, point_c
            });
            olc.addDisable((int)3, new string[] {spos00, panel_d
                                                , spos11, point_d
            });

            olc.addNormal((int)4, new string[] {spos00, panel_n
                                                , spos11, point_n
                                                , spos12, point_n
            });
            olc.addMouseOver((int)4, new string[] {spos00, panel_r
                                                , spos11, point_r
                                                , spos12, point_r
            });
            olc.addFocused((int)4, new string[] {spos00, panel_c
                                                , spos11, point_c
                                                , spos12, point_c
            });
            olc.addDisable((int)4, new string[] {spos00, panel_d
                                                , spos11, point_d
                                                , spos12, point_d
            });

            olc.addNormal((int)5, new string[] {spos00, panel_n
                                                , spos12, point_n
            });
            olc.addMouseOver((int)5, new string[] {spos00, panel_r
                                                , spos12, point_r
            });
            olc.addFocused((int)5, new string[] {spos00, panel_c
                                                , spos12, point_c
            });
            olc.addDisable((int)5, new string[] {spos00, panel_d
                                                , spos12, point_d
            });
            #endregion

            #region 0.7
            olc.addNormal((int)8, new string[] {spos00, panel_n
                                                , spos13, point_n
            });
            olc.addMouseOver((int)8, new string[] {spos00, panel_r
                                                , spos13, point_r
            });
            olc.addFocused((int)8, new string[] {spos00, panel_c
                                                , spos13, point_c
            });
            olc.addDisable((int)8, new string[] {spos00, panel_d
                                                , spos13, point_d
            });
            #endregion

            #region 1
            olc.addNormal((int)11, new string[] {spos00, panel_n
                                                , spos14, point_n
            });
            olc.addMouseOver((int)11, new string[] {spos00, panel_r
                                                , spos14, point_r
            });
            olc.addFocused((int)11, new string[] {spos00, panel_c
                                                , spos14, point_c
            });
            olc.addDisable((int)11, new string[] {spos00, panel_d
                                                , spos14, point_d
            });
            #endregion

            #region 1.3
            olc.addNormal((int)12, new string[] {spos00, panel_n
                                                , spos14, point_n
                                                , spos15, point_n
            });
            olc.addMouseOver((int)12, new string[] {spos00, panel_r
                                                , spos14, point_r
                                                , spos15, point_r
            });
            olc.addFocused((int)12, new string[] {spos00, panel_c
                                                , spos14, point_c
                                                , spos15, point_c
            });
            olc.addDisable((int)12, new string[] {spos00, panel_d
                                                , spos14, point_d
                                                , spos15, point_d
            });

            olc.addNormal((int)13, new string[] {spos00, panel_n
                                                , spos15, point_n
            });
            olc.addMouseOver((int)13, new string[] {spos00, panel_r
                                                , spos15, point_r
            });
            olc.addFocused((int)13, new string[] {spos00, panel_c
                                                , spos15, point_c
            });
            olc.addDisable((int)13, new string[] {spos00, panel_d
                                                , spos15, point_d
            });
            #endregion

            #region 1.7
            olc.addNormal((int)16, new string[] {spos00, panel_n
                                                , spos16, point_n
            });
            olc.addMouseOver((int)16, new string[] {spos00, panel_r
                                                , spos16, point_r
            });
            olc.addFocused((int)16, new string[] {spos00, panel_c
                                                , spos16, point_c
            });
            olc.addDisable((int)16, new string[] {spos00, panel_d
                                                , spos16, point_d
            });
            #endregion

            #region 2
            olc.addNormal((int)19, new string[] {spos00, panel_n
                                                , spos17, point_n
            });
            olc.addMouseOver((int)19, new string[] {spos00, panel_r
                                                , spos17, point_r
            });
            olc.addFocused((int)19, new string[] {spos00, panel_c
                                                , spos17, point_c
            });
            olc.addDisable((int)19, new string[] {spos00, panel_d
                                                , spos17, point_d
            });
            #endregion

            #region 2.3
            olc.addNormal((int)20, new string[] {spos00, panel_n
                                                , spos17, point_n
                                                , spos18, point_n
            });
            olc.addMouseOver((int)20, new string[] {spos00, panel_r
                                                , spos17, point_r
                                                , spos18, point_r
            });
            olc.addFocused((int)20, new string[] {spos00, panel_c
                                                , spos17, point_c
                                                , spos18, point_c
            });
            olc.addDisable((int)20, new string[] {spos00, panel_d
                                                , spos17, point_d
                                                , spos18, point_d
            });

            olc.addNormal((int)21, new string[] {spos00, panel_n
                                                , spos18, point_n
            });
            olc.addMouseOver((int)21, new string[] {spos00, panel_r
                                                , spos18, point_r
            });
            olc.addFocused((int)21, new string[] {spos00, panel_c
                                                , spos18, point_c
            });
            olc.addDisable((int)21, new string[] {spos00, panel_d
                                                , spos18, point_d
            });
            #endregion

            #region 2.7
            // 24 on spos19 (x = 206) is the last positive mark. It mirrors 232, which is 24 below
            // zero, on spos01 (x = 8); both are 99 px from the centre.
            olc.addNormal((int)24, new string[] {spos00, panel_n
                                                , spos19, point_n
            });
            olc.addMouseOver((int)24, new string[] {spos00, panel_r
                                                , spos19, point_r
            });
            olc.addFocused((int)24, new string[] {spos00, panel_c
                                                , spos19, point_c
            });
            olc.addDisable((int)24, new string[] {spos00, panel_d
                                                , spos19, point_d
            });
            #endregion
        }


       
       
        /// <summary>
        /// Create the images for 1/2 step compensation
        /// </summary>
        private void createExposureCompStep2()
        {
            // Same scheme as createExposureCompStep3, but with the STEP2 resources and fourteen
            // positions 16 px apart from x = 11 to x = 203. spos07 is the centre at x = 107.
            olc.clearChildLocation();

            string spos00 = olc.addChildLocation(new Point(0, 0));
            string spos01 = olc.addChildLocation(new Point(11, POINT_Y_POS));
            string spos02 = olc.addChildLocation(new Point(27, POINT_Y_POS));
            string spos03 = olc.addChildLocation(new Point(43, POINT_Y_POS));
            string spos04 = olc.addChildLocation(new Point(59, POINT_Y_POS));
            string spos05 = olc.addChildLocation(new Point(75, POINT_Y_POS));
            string spos06 = olc.addChildLocation(new Point(91, POINT_Y_POS));
            string spos07 = olc.addChildLocation(new Point(107, POINT_Y_POS));
            string spos08 = olc.addChildLocation(new Point(123, POINT_Y_POS));
            string spos09 = olc.addChildLocation(new Point(139, POINT_Y_POS));
            string spos10 = olc.addChildLocation(new Point(155, POINT_Y_POS));
            string spos11 = olc.addChildLocation(new Point(171, POINT_Y_POS));
            string spos12 = olc.addChildLocation(new Point(187, POINT_Y_POS));
            string spos13 = olc.addChildLocation(new Point(203, POINT_Y_POS));

            // Point images
            string point_n = "EU_EXP_POINT_STEP2_N";
            string point_r = "EU_EXP_POINT_STEP2_R";
            string point_c = "EU_EXP_POINT_STEP2_C";
            string point_d = "EU_EXP_POINT_STEP2_D";
            // Panel images
            string panel_n = "EU_EXP_PANEL_STEP2_N";
            string panel_r = "EU_EXP_PANEL_STEP2_R";
            string panel_c = "EU_EXP_PANEL_STEP2_C";
            string panel_d = "EU_EXP_PANEL_STEP2_D";
            
            #region -2
            // This layout runs from 240 (16 below zero) on spos01 to 16 on spos13, both 96 px from
            // the centre. Codes outside that span get no images registered here.
            olc.addNormal((int)240, new string[] {spos00, panel_n
                                                , spos01, point_n
            });
            olc.addMouseOver((int)240, new string[] {spos00, panel_r
                                                , spos01, point_r
            });
            olc.addFocused((int)240, new string[] {spos00, panel_c
                                                , spos01, point_c
            });
            olc.addDisable((int)240, new string[] {spos00, panel_d
                                                , spos01, point_d
            });
            #endregion

            #region -1.3
            olc.addNormal((int)243, new string[] {spos00, panel_n
                                                , spos02, point_n
            });
            olc.addMouseOver((int)243, new string[] {spos00, panel_r
                                                , spos02, point_r
            });
            olc.addFocused((int)243, new string[] {spos00, panel_c
                                                , spos02, point_c
            });
            olc.addDisable((int)243, new string[] {spos00, panel_d
                                                , spos02, point_d
            });

            // As in the larger layout, the in-between codes 244, 252, 4 and 12 light the two
            // neighbouring positions, here spos02 and spos03 for 244.
            olc.addNormal((int)244, new string[] {spos00, panel_n
                                                , spos02, point_n
                                                , spos03, point_n
            });
            olc.addMouseOver((int)244, new string[] {spos00, panel_r
                                                , spos02, point_r
                                                , spos03, point_r
            });
            olc.addFocused((int)244, new string[] {spos00, panel_c
                                                , spos02, point_c
                                                , spos03, point_c
            });
            olc.addDisable((int)244, new string[] {spos00, panel_d
                                                , spos02, point_d
                                                , spos03, point_d
            });

            olc.addNormal((int)245, new string[] {spos00, panel_n
                                                , spos03, point_n
            });
            olc.addMouseOver((int)245, new string[] {spos00, panel_r
                                                , spos03, point_r
            });
            olc.addFocused((int)245, new string[] {spos00, panel_c
                                                , spos03, point_c
            });
            olc.addDisable((int)245, new string[] {spos00, panel_d
                                                , spos03, point_d
            });
            #endregion

            #region -1
            olc.addNormal((int)248, new string[] {spos00, panel_n
                                                , spos04, point_n
            });
            olc.addMouseOver((int)248, new string[] {spos00, panel_r
                                                , spos04, point_r
            });
            olc.addFocused((int)248, new string[] {spos00, panel_c
                                                , spos04, point_c
            });
            olc.addDisable((int)248, new string[] {spos00, panel_d
                                                , spos04, point_d
            });
            #endregion

            #region -0.7
            olc.addNormal((int)251, new string[] {spos00, panel_n
                                                , spos05, point_n
            });
            olc.addMouseOver((int)251, new string[] {spos00, panel_r
                                                , spos05, point_r
            });
            olc.addFocused((int)251, new string[] {spos00, panel_c
                                                , spos05, point_c
            });
            olc.addDisable((int)251, new string[] {spos00, panel_d
                                                , spos05, point_d
            });


            olc.addNormal((int)252, new string[] {spos00, panel_n
                                                , spos05, point_n
                                                , spos06, point_n
            });
            olc.addMouseOver((int)252, new string[] {spos00, panel_r
                                                , spos05, point_r
                                                , spos06, point_r
            });
            olc.addFocused((int)252, new string[] {spos00, panel_c
                                                , spos05, point_c
                                                , spos06, point_c
            });
            olc.addDisable((int)252, new string[] {spos00, panel_d
                                                , spos05, point_d
                                                , spos06, point_d
            });

            olc.addNormal((int)253, new string[] {spos00, panel_n
                                                , spos06, point_n
            });
            olc.addMouseOver((int)253, new string[] {spos00, panel_r
                                                , spos06, point_r
            });
            olc.addFocused((int)253, new string[] {spos00, panel_c
                                                , spos06, point_c
            });
            olc.addDisable((int)253, new string[] {spos00, panel_d
                                                , spos06, point_d
            });
            #endregion

            #region 0
            olc.addNormal((int)0, new string[] {spos00, panel_n
                                                , spos07, point_n
            });
            olc.addMouseOver((int)0, new string[] {spos00, panel_r
                                                , spos07, point_r
            });
            olc.addFocused((int)0, new string[] {spos00, panel_c
                                                , spos07, point_c
            });
            olc.addDisable((int)0, new string[] {spos00, panel_d
                                                , spos07, point_d
            });
            #endregion

            #region 0.3
            olc.addNormal((int)3, new string[] {spos00, panel_n
                                                , spos08, point_n
            });
            olc.addMouseOver((int)3, new string[] {spos00, panel_r
                                                , spos08, point_r
            });
            olc.addFocused((int)3, new string[] {spos00, panel_c
                                                , spos08, point_c
            });
            olc.addDisable((int)3, new string[] {spos00, panel_d
                                                , spos08, point_d
            });

            olc.addNormal((int)4, new string[] {spos00, panel_n
                                                , spos08, point_n
                                                , spos09, point_n
            });
            olc.addMouseOver((int)4, new string[] {spos00, panel_r
                                                , spos08, point_r
                                                , spos09, point_r
            });
            olc.addFocused((int)4, new string[] {spos00, panel_c
                                                , spos08, point_c
                                                , spos09, point_c
            });
            olc.addDisable((int)4, new string[] {spos00, panel_d
                                                , spos08, point_d
                                                , spos09, point_d
            });

            olc.addNormal((int)5, new string[] {spos00, panel_n
                                                , spos09, point_n
            });
            olc.addMouseOver((int)5, new string[] {spos00, panel_r
                                                , spos09, point_r
            });
            olc.addFocused((int)5, new string[] {spos00, panel_c
                                                , spos09, point_c
            });
            olc.addDisable((int)5, new string[] {spos00, panel_d
                                                , spos09, point_d
            });
            #endregion

            #region 0.7
            olc.addNormal((int)8, new string[] {spos00, panel_n
                                                , spos10, point_n
            });
            olc.addMouseOver((int)8, new string[] {spos00, panel_r
                                                , spos10, point_r
            });
            olc.addFocused((int)8, new string[] {spos00, panel_c
                                                , spos10, point_c
            });
            olc.addDisable((int)8, new string[] {spos00, panel_d
                                                , spos10, point_d
            });
            #endregion

            #region 1
            olc.addNormal((int)11, new string[] {spos00, panel_n
                                                , spos11, point_n
            });
            olc.addMouseOver((int)11, new string[] {spos00, panel_r
                                                , spos11, point_r
            });
            olc.addFocused((int)11, new string[] {spos00, panel_c
                                                , spos11, point_c
            });
            olc.addDisable((int)11, new string[] {spos00, panel_d
                                                , spos11, point_d
            });
            #endregion

            #region 1.3
            olc.addNormal((int)12, new string[] {spos00, panel_n
                                                , spos11, point_n
                                                , spos12, point_n
            });
            olc.addMouseOver((int)12, new string[] {spos00, panel_r
                                                , spos11, point_r
                                                , spos12, point_r
            });
            olc.addFocused((int)12, new string[] {spos00, panel_c
                                                , spos11, point_c
                                                , spos12, point_c
            });
            olc.addDisable((int)12, new string[] {spos00, panel_d
                                                , spos11, point_d
                                                , spos12, point_d
            });

            olc.addNormal((int)13, new string[] {spos00, panel_n
                                                , spos12, point_n
            });
            olc.addMouseOver((int)13, new string[] {spos00, panel_r
                                                , spos12, point_r
            });
            olc.addFocused((int)13, new string[] {spos00, panel_c
                                                , spos12, point_c
            });
            olc.addDisable((int)13, new string[] {spos00, panel_d
                                                , spos12, point_d
            });
            #endregion

            #region 1.7
            olc.addNormal((int)16, new string[] {spos00, panel_n
                                                , spos13, point_n
            });
            olc.addMouseOver((int)16, new string[] {spos00, panel_r
                                                , spos13, point_r
            });
            olc.addFocused((int)16, new string[] {spos00, panel_c
                                                , spos13, point_c
            });
            olc.addDisable((int)16, new string[] {spos00, panel_d
                                                , spos13, point_d
            });
            #endregion


        }
        #endregion

        #region Camera events
        /// <summary>
        /// Set the camera controller
        /// </summary>
        /// <param name="cameraController">Camera controller</param>
        public void setCameraController(CameraController cameraController)
        {
            // The handlers subscribed next dereference this.cameraController, so the field is
            // assigned before any of them can run.
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged +=
                new PropertyChangedEventHandler(updateValue);
            this.cameraController.CameraModel.PropertyDescChanged +=
                new PropertyDescChangedEventHandler(updateList);

            // With AEB support no per-value image sets are built. The picture comes from
            // updateImageFromCurrentValEventHandler, subscribed below, which composes the shifted
            // scale and the bracket marks each time it is invoked.
            if (this.cameraController.CameraModel.IsSupportAEB)
            {
                // The subscription comes before the two GetSpecialProperty requests so that
                // specialPropertyEventHandler can receive their answers. Until answers arrive,
                // bracket_shots_num keeps its default of 3 and bracketing_sequence stays 0.
                this.cameraController.CameraModel.SpecialPropertyChanged +=
                    new SpecialPropertyChangedEventHandler(specialPropertyEventHandler);
                // Request the bracketing sequence
                this.cameraController.actionPerformed("GetSpecialProperty", new SpecialPropertyChangedEventArgs("bracketing sequence"));
                // Request the number of bracketed shots
                this.cameraController.actionPerformed("GetSpecialProperty", new SpecialPropertyChangedEventArgs("number of bracketed shots"));
                // Draw the image from the current value
                olc.UpdateImageFromCurrentVal += new EventHandler(updateImageFromCurrentValEventHandler);

                // Picks the pixel constants for calcScaleShiftValue from IsExposureComp2Step.
                // Without this call the field initializers would be used for the scale shift.
                initShiftValue();
            }
            else if (this.cameraController.CameraModel.IsExposureComp2Step)
            {
                // Cameras without AEB get prebuilt image sets in the OLC window: the
                // fourteen-position layout when IsExposureComp2Step is set, otherwise the
                // twenty-position layout.
                createExposureCompStep2();
            }
            else
            {
                createExposureCompStep3();
            }
        }
        /// <summary>
        /// Property value changed
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void updateValue(Object sender, PropertyChangedEventArgs e)
        {
            // Camera property events can arrive off the UI thread. Each branch then reposts the
            // whole call with BeginInvoke and returns. On the UI thread the reposted call passes
            // through every branch again, and only the branch whose PropertyID matches does any
            // work.
            if (e.PropertyID == (uint)PropertyID.ExposureCompensation)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue),
                        new Object[] { sender, e });
                    return;
                }
                // The reported value goes both into the OLC window, which draws from CurrentValue,
                // and into propertyList, which prev, next, first and last query for the
                // neighbouring value.
                olc.CurrentValue = (uint)e.Data;
                propertyList.CurrentValue = (uint)e.Data;

                updateButton();
                this.Invalidate();
            }

            if (e.PropertyID == (uint)PropertyID.AeBracket)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue),
                        new Object[] { sender, e });
                    return;
                }
                // aebValue is what getBracketNumList reads when marks are drawn. CurrentValue is
                // then reassigned to itself so the OLC window is handed its value again after the
                // bracket changed, even though the compensation did not.
                aebValue = (uint)e.Data;
                aebList.CurrentValue = (uint)e.Data;
                olc.CurrentValue = olc.CurrentValue;

                updateButton();
                this.Invalidate();
            }

            if (e.PropertyID == (uint)PropertyID.AEBracketType)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue),
                        new Object[] { sender, e });
                    return;
                }
                // Nothing is stored for AEBracketType or CFn. The window is handed its current
                // value again and the buttons are refreshed. AEBracketType is read directly from
                // CameraModel while 2-shot marks are drawn, so no local copy is needed.
                olc.CurrentValue = olc.CurrentValue;
                updateButton();
                this.Invalidate();
            }

            if (e.PropertyID == (uint)PropertyID.CFn)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue),
                        new Object[] { sender, e });
                    return;
                }
                olc.CurrentValue = olc.CurrentValue;
                updateButton();
                this.Invalidate();
            }

            if (e.PropertyID == (uint)PropertyID.AEMode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue),
                        new Object[] { sender, e });
                    return;
                }
                // AEMode, EvfOutputDevice and DispAeb all feed the Enabled and Visible rules in
                // update(), so these branches only recompute those rules and repaint.
                update();
                this.Invalidate();
            }
            if (e.PropertyID == (uint)PropertyID.EvfOutputDevice)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue),
                        new Object[] { sender, e });
                    return;
                }
                update();
                this.Invalidate();
            }
            if (e.PropertyID == (uint)PropertyID.DispAeb)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue),
                        new Object[] { sender, e });
                    return;
                }
                update();
                this.Invalidate();
            }

        }

        /// <summary>
        /// Property description changed
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void updateList(Object sender, PropertyDescChangedEventArgs e)
        {
            // A description change carries the set of values the camera currently allows, which
            // replaces the matching list wholesale.
            if (e.PropertyID == (uint)PropertyID.ExposureCompensation)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(updateList),
                        new Object[] { sender, e });
                    return;
                }
                List<uint> CompValueList = new List<uint>();

                // Only the first NumElements entries of PropDesc are copied, each cast to uint. An
                // empty description leaves an empty list, which later lets CheckCompStep fall back
                // on the AEB description.
                for (int i = 0; i < e.PropertyDesc.NumElements; i++) {
                    CompValueList.Add((uint)e.PropertyDesc.PropDesc[i]);
                }

                propertyList.AvailableList = CompValueList;

                // CheckCompStep reads propertyList.AvailableList, so it must run after the
                // assignment above. Its result selects both the scale images and the location
                // table.
                compStep = CheckCompStep();

                // The window is handed its value again after the list and the step changed.
                // update() then re-evaluates Enabled and Visible against the new description.
                olc.CurrentValue = olc.CurrentValue;
                update();
                updateButton();
                this.Invalidate();
            }

            if (e.PropertyID == (uint)PropertyID.AeBracket)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(updateList),
                        new Object[] { sender, e });
                    return;
                }
                List<uint> AebValueList = new List<uint>();

                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    AebValueList.Add((uint)e.PropertyDesc.PropDesc[i]);
                }

                // compStep is not recomputed here. CheckCompStep uses CameraModel.AEBracketDesc
                // only when the compensation list is empty, and it never reads aebList.
                aebList.AvailableList = AebValueList;

                update();
                updateButton();
                this.Invalidate();
            }

        }

        /// <summary>
        /// Update
        /// </summary>
        private void update()
        {
            // An exception from any CameraModel read, including while cameraController is still
            // null, is swallowed by the empty catch. Enabled and Visible then keep whatever was
            // set before the failing read.
            try
            {

                // Enabled is true when the camera offers any compensation value, or offers AEB
                // values while DispAeb is 0. Example: an empty compensation description, four AEB
                // values and DispAeb 1 give false.
                Enabled = cameraController.CameraModel.ExposureCompensationDesc.NumElements != 0 ||
                    (cameraController.CameraModel.AEBracketDesc.NumElements != 0 && cameraController.CameraModel.DispAeb == 0);

                // Below TypeOfRelease 2 the item shows in either of two cases. The first is when
                // EvfViewType equals the exposure-simulation value, the item is enabled, an output
                // device is set and ImageMode is off. The second is when the AE mode is none of
                // the listed modes. The second condition does not test Enabled, so it alone can
                // make a disabled item visible.
                if (cameraController.CameraModel.TypeOfRelease < 2)
                    Visible = ((cameraController.CameraModel.EvfViewType == (uint)EOSStaticValue.EvfViewType.EvfOLCExp) &&
                    Enabled &&
                    cameraController.CameraModel.EvfOutputDevice != 0 &&
                    !cameraController.CameraModel.ImageMode) ||
                                  ((cameraController.CameraModel.AEMode != EDSDK.AEMode.Manual) &&
                                  (cameraController.CameraModel.AEMode != EDSDK.AEMode.Bulb) &&
                                  (cameraController.CameraModel.AEMode != EDSDK.AEMode.Green) &&
                                  (cameraController.CameraModel.AEMode != EDSDK.AEMode.NightPortrait) &&
                                  (cameraController.CameraModel.AEMode != EDSDK.AEMode.Sports) &&
                                  (cameraController.CameraModel.AEMode != EDSDK.AEMode.Portrait) &&
                                  (cameraController.CameraModel.AEMode != EDSDK.AEMode.Landscape) &&
                                  (cameraController.CameraModel.AEMode != EDSDK.AEMode.Closeup) &&
                                  (cameraController.CameraModel.AEMode != EDSDK.AEMode.FlashOff) &&
                                  (cameraController.CameraModel.AEMode != EDSDK.AEMode.CreativeAuto) &&
                                  (cameraController.CameraModel.AEMode != EDSDK.AEMode.SceneIntelligentAuto) &&
                                  (cameraController.CameraModel.AEMode != EDSDK.AEMode.HandheldNightScenes) &&
                                  (cameraController.CameraModel.AEMode != EDSDK.AEMode.Hdr_BacklightControl));
                else
                    Visible = cameraController.CameraModel.ExposureCompensationDesc.NumElements > 1 ||
                              isAebList();

                // From TypeOfRelease 2 upward, visibility needs more than one compensation value
                // or an AEB list accepted by isAebList. Whatever was decided, this check hides the
                // item on IsAfterEC412 cameras while DispAeb is non-zero, so it has to stay last.
                if (cameraController.CameraModel.IsAfterEC412 &&
                    cameraController.CameraModel.DispAeb != 0)
                {
                    Visible = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Whether the AE bracketing list is available
        /// </summary>
        /// <returns>True when AE bracketing can be set</returns>
        private Boolean isAebList() {
            // AEB counts as settable only on IsAfterEC412 cameras, never for the model IDs listed
            // in the switch, and otherwise only when AEBracketDesc holds more than one value.
            if (!cameraController.CameraModel.IsAfterEC412)
            {
                return false;
            }

            Boolean Ret = true;
            
            switch (cameraController.CameraModel.ModelID)
            {
                case 0x00000412:
                case 0x00000811:
                case 0x00000812:
                case 0x80000424:
                case 0x80000433:
                case 0x80000435:
                case 0x80000436:
                case 0x80000437:
                    Ret = false;
                    break;

                default:
                    Ret = (cameraController.CameraModel.AEBracketDesc.NumElements > 1);
                    break;
            }

            return Ret;
        }

        /// <summary>
        /// Special property changed
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void specialPropertyEventHandler(object sender,SpecialPropertyChangedEventArgs e) {
            // Special-property answers are moved to the UI thread the same way as property events,
            // before any field is written or Invalidate is called.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SpecialPropertyChangedEventHandler(specialPropertyEventHandler),
                    new Object[] { sender, e });
                return;
            }
            // Names are compared case-insensitively. The bracketing sequence arrives as a boxed
            // int. The shot count arrives as an int array, of which only the first element is
            // used. Each change repaints, because both values steer DrawCompAndAebImage.
            if (String.Compare(e.SpecialProperty, "bracketing sequence", true) == 0)
            {
                this.bracketing_sequence = (int)e.Data;
                this.Invalidate();
            }
            if (String.Compare(e.SpecialProperty, "number of bracketed shots", true) == 0)
            {
                int[] tmp_num = (int[])e.Data;
                this.bracket_shots_num = tmp_num[0];
                this.Invalidate();
            }
        }

        #endregion

        #region Drawing
        /// <summary>
        /// onPaint()
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Painting is handed to the OLC window, with this control as the target surface.
            if (olc != null) {
                olc.OnPaint(this, e);
            }
        }
        #endregion

        /// <summary>
        /// Get a bitmap from the resources
        /// </summary>
        /// <param name="res_str">Resource name</param>
        /// <returns>Bitmap</returns>
        private Bitmap getBitmapFromString(string res_str)
        {
            //
            //This ResourceManager Class constructor needs
            //a Assembly object image.
            //Assembly class constructor needs '[MyNamespace.]MyResource.resources'
            //in get string.
            //Ex. "BellaLin.CaptureResource"
            Assembly assembly = this.GetType().Assembly;
            // A new ResourceManager over the BellaLin.CaptureResource base name is built on every
            // call. GetObject returns null for a name it cannot find, and the cast lets that null
            // through to the caller.
            ResourceManager temp
                = new ResourceManager("BellaLin" + ".CaptureResource", assembly);
            Bitmap result = (Bitmap)temp.GetObject(res_str);
            return result;
        }

        /// <summary>
        /// Background image for the current status
        /// </summary>
        /// <returns>Image</returns>
        private Image getBackGroundImage()
        {
            // Maps the item status to one of four panel images. A status outside these four leaves
            // the result null.
            Image Img = null;
            Image normal = CaptureResource.EU_EXP_PANEL_N;
            Image mouse_over = CaptureResource.EU_EXP_PANEL_R;
            Image focused = CaptureResource.EU_EXP_PANEL_C;
            Image disabled = CaptureResource.EU_EXP_PANEL_D;

            if (this.Status == ItemStatus.Normal)
            {
                Img = normal;
            }
            else if (this.Status == ItemStatus.MouseOver)
            {
                Img = mouse_over;
            }
            else if (this.Status == ItemStatus.Focused)
            {
                Img = focused;
            }
            else if (this.Status == ItemStatus.Disable)
            {
                Img = disabled;
            }

            return Img;
        }
        /// <summary>
        /// Scale image for the current status
        /// </summary>
        /// <returns>Image</returns>
        private Image getScaleImage()
        {
            Image Img = null;
            Image normal = null;
            Image mouse_over = null;
            Image focused = null;
            Image disabled = null;
            
            // Four scale image sets are picked by compStep and IsExposureComp2Step. These are the
            // same two switches getBracketLocation uses, so the scale and the marks always come
            // from matching layouts.
            if (compStep == CompStep.COMP_STEP_1_2)
            {
                if (cameraController.CameraModel.IsExposureComp2Step)
                {
                    normal = CaptureResource.EU_EXP_PANEL_STEP7_1_2_N;
                    mouse_over = CaptureResource.EU_EXP_PANEL_STEP7_1_2_R;
                    focused = CaptureResource.EU_EXP_PANEL_STEP7_1_2_C;
                    disabled = CaptureResource.EU_EXP_PANEL_STEP7_1_2_D;
                }
                else
                {
                    normal = CaptureResource.EU_EXP_PANEL_STEP8_1_2_N;
                    mouse_over = CaptureResource.EU_EXP_PANEL_STEP8_1_2_R;
                    focused = CaptureResource.EU_EXP_PANEL_STEP8_1_2_C;
                    disabled = CaptureResource.EU_EXP_PANEL_STEP8_1_2_D;
                }
            }
            else if (compStep == CompStep.COMP_STEP_1_3)
            { 
                if (cameraController.CameraModel.IsExposureComp2Step)
                {
                    normal = CaptureResource.EU_EXP_PANEL_STEP7_1_3_N;
                    mouse_over = CaptureResource.EU_EXP_PANEL_STEP7_1_3_R;
                    focused = CaptureResource.EU_EXP_PANEL_STEP7_1_3_C;
                    disabled = CaptureResource.EU_EXP_PANEL_STEP7_1_3_D;
                }
                else
                {
                    normal = CaptureResource.EU_EXP_PANEL_STEP8_1_3_N;
                    mouse_over = CaptureResource.EU_EXP_PANEL_STEP8_1_3_R;
                    focused = CaptureResource.EU_EXP_PANEL_STEP8_1_3_C;
                    disabled = CaptureResource.EU_EXP_PANEL_STEP8_1_3_D;
                }
            }

            if (this.Status == ItemStatus.Normal)
            {
                Img = normal;
            }
            else if (this.Status == ItemStatus.MouseOver)
            {
                Img = mouse_over;
            }
            else if (this.Status == ItemStatus.Focused)
            {
                Img = focused;
            }
            else if (this.Status == ItemStatus.Disable)
            {
                Img = disabled;
            }

            return Img;
        }

        /// <summary>
        /// Scale image shifted to the current value
        /// </summary>
        /// <returns></returns>
        private Image getShiftScaleImage()
        {
            Image scale_img = getScaleImage();
            // The target bitmap is 20 px narrower than the panel, so when DrawBackGroundImage
            // draws it at x = 10 it leaves 10 px of panel on each side. The scale is pasted at the
            // x from calcScaleShiftValue (negative in its examples), so only the slice around the
            // current value falls inside the bitmap.
            Image shiftScaleImg = new Bitmap(CaptureResource.EU_EXP_PANEL_N.Width - 20, scale_img.Height);
            Graphics gra = Graphics.FromImage(shiftScaleImg);
            int shiftVal = calcScaleShiftValue(olc.CurrentValue);
            gra.DrawImage(scale_img, shiftVal, 1, scale_img.Width, scale_img.Height);
            gra.Dispose();

            return shiftScaleImg;
        }

        /// <summary>
        /// Draw the background with the scale
        /// </summary>
        /// <returns>Image</returns>
        private Image DrawBackGroundImage()
        {
            // The panel is copied into a fresh bitmap of its own size, so DrawCompAndAebImage can
            // draw marks onto the returned image without touching the shared resource image.
            Image Img = getBackGroundImage();
            Image paintImg = new Bitmap(Img.Width, Img.Height);
            Graphics gra = Graphics.FromImage(paintImg);
            gra.DrawImage(Img, 0, 0, Img.Width, Img.Height);
            {
                Image scaleImg = getShiftScaleImage();
                // The shifted scale goes on top of the panel at (10, 1), matching the 20 px
                // narrowing in getShiftScaleImage.
                gra.DrawImage(scaleImg, 10, 1, scaleImg.Width, scaleImg.Height);
            }
            gra.Dispose();

            return paintImg;
        }


        /// <summary>
        /// Draw the points for 2-shot bracketing
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="currentImgP">Point image</param>
        /// <param name="dirPlus">True for the plus direction</param>
        private void DrawBraket2ShotImage(Graphics g,Image currentImgP, bool dirPlus)
        {
            // Walks the location table from left to right. The key list is the same one used for
            // three or more shots, but only one side of it gets drawn.
            KeyValuePair<int, Point>[] locationPos = getBracketLocation();
            List<int> drawKyeList = getBracketNumList(this.bracket_shots_num);
            bool isPlus = false;
            
            foreach (KeyValuePair<int, Point> kvp in locationPos)
            {
                if (drawKyeList.Contains(kvp.Key))
                {
                    // With dirPlus false, every matching mark is drawn until key 0 and then the
                    // loop stops, giving the left side plus the centre. With dirPlus true, nothing
                    // is drawn before key 0, after which isPlus keeps drawing the right side.
                    // Example: aebValue 8 on LocationPosStep3_1_3 gives keys {0, 8}; false draws x
                    // = 77 and 107, true draws 107 and 137.
                    if (dirPlus == false || isPlus == true || kvp.Key == 0)
                    {
                        g.DrawImage(currentImgP, kvp.Value.X, kvp.Value.Y, currentImgP.Width, currentImgP.Height);
                        if (dirPlus == false && kvp.Key == 0)
                            break;
                        if (dirPlus == true && kvp.Key == 0)
                            isPlus = true;
                    }
                }
            }

        }

        /// <summary>
        /// Draw the compensation and bracketing points
        /// </summary>
        /// <param name="back_img">Background image</param>
        private Image DrawCompAndAebImage(Image back_img)
        {
            // Bracket marks always use the STEP3 point images, whichever layout the scale beneath
            // them uses.
            Image point_n = CaptureResource.EU_EXP_POINT_STEP3_N;
            Image point_r = CaptureResource.EU_EXP_POINT_STEP3_R;
            Image point_c = CaptureResource.EU_EXP_POINT_STEP3_C;
            Image point_d = CaptureResource.EU_EXP_POINT_STEP3_D;
            Image drawImg = null;

            if (this.Status == ItemStatus.Normal)
            {
                drawImg = point_n;
            }
            else if (this.Status == ItemStatus.MouseOver)
            {
                drawImg = point_r;
            }
            else if (this.Status == ItemStatus.Focused)
            {
                drawImg = point_c;
            }
            else if (this.Status == ItemStatus.Disable)
            {
                drawImg = point_d;
            }

            Graphics gra = Graphics.FromImage(back_img);
            {
                KeyValuePair<int, Point>[] locationPos = getBracketLocation();
                List<int> drawKyeList = getBracketNumList(this.bracket_shots_num);
                // Two shots draw only one side. Cameras with IsSupportAEBType take the side from
                // AEBracketType, others from bracketing_sequence, and in both cases 0x02 selects
                // the right-hand side, the one DrawBraket2ShotImage calls plus.
                if (this.bracket_shots_num == 2)
                {
                    if (cameraController.CameraModel.IsSupportAEBType)
                    {
                        DrawBraket2ShotImage(gra, drawImg, this.cameraController.CameraModel.AEBracketType == 0x02);
                    }
                    else
                    {
                        DrawBraket2ShotImage(gra, drawImg, this.bracketing_sequence == 0x02);
                    }
                }
                else 
                { 
                    // Other shot counts draw every table entry whose key is in the list. Because
                    // the keys are mirrored, each offset appears on both sides of the centre;
                    // drawOverArrow then marks offsets the table cannot show.
                    foreach (KeyValuePair<int, Point> kvp in locationPos)
                    {
                        if (drawKyeList.Contains(kvp.Key))
                        {
                            gra.DrawImage(drawImg, kvp.Value.X, kvp.Value.Y, drawImg.Width, drawImg.Height);
                        }
                    }
                    drawOverArrow(gra, drawKyeList);
                }
            }
            gra.Dispose();
            return back_img;
        }

        /// <summary>
        /// Draw the arrows when a point lies outside the scale
        /// </summary>
        /// <param name="g"></param>
        /// <param name="drawKyeList"></param>
        private void drawOverArrow(Graphics g, List<int> drawKyeList)
        {
            // 16 and 24 are the largest keys in the 2-step and 3-step location tables, so a larger
            // key has no mark to draw. Example: seven shots with aebValue 11 give keys 0, 11, 21
            // and 32, and since 32 > 24 both arrows are drawn.
            int maxEsc = cameraController.CameraModel.IsExposureComp2Step ? 16 : 24;

            foreach (int esvalue in drawKyeList)
            {
                if (esvalue > maxEsc)
                {
                    Image ImgArrowLeftN = CaptureResource.EU_EXP_ARROW_LEFT_N;
                    Image ImgArrowLeftR = CaptureResource.EU_EXP_ARROW_LEFT_R;
                    Image ImgArrowLeftC = CaptureResource.EU_EXP_ARROW_LEFT_C;
                    Image ImgArrowLeftD = CaptureResource.EU_EXP_ARROW_LEFT_D;

                    Image ImgArrowRightN = CaptureResource.EU_EXP_ARROW_RIGHT_N;
                    Image ImgArrowRightR = CaptureResource.EU_EXP_ARROW_RIGHT_R;
                    Image ImgArrowRightC = CaptureResource.EU_EXP_ARROW_RIGHT_C;
                    Image ImgArrowRightD = CaptureResource.EU_EXP_ARROW_RIGHT_D;
                    Image drawImgLeft = null;
                    Image drawImgRight = null;

                    if (this.Status == ItemStatus.Normal)
                    {
                        drawImgLeft = ImgArrowLeftN;
                        drawImgRight = ImgArrowRightN;
                    }
                    else if (this.Status == ItemStatus.MouseOver)
                    {
                        drawImgLeft = ImgArrowLeftR;
                        drawImgRight = ImgArrowRightR;
                    }
                    else if (this.Status == ItemStatus.Focused)
                    {
                        drawImgLeft = ImgArrowLeftC;
                        drawImgRight = ImgArrowRightC;
                    }
                    else if (this.Status == ItemStatus.Disable)
                    {
                        drawImgLeft = ImgArrowLeftD;
                        drawImgRight = ImgArrowRightD;
                    }
                    
                    // xpos holds 9 and is passed as the y coordinate, giving the left arrow at (5,
                    // 9) and the right one at (210, 9). Both are drawn again, at the same spots,
                    // for each value above maxEsc.
                    int xpos = 9;
                    g.DrawImage(drawImgLeft, 5, xpos, drawImgLeft.Width, drawImgLeft.Height);
                    g.DrawImage(drawImgRight, 210, xpos, drawImgRight.Width, drawImgRight.Height);
                }
            }
        }

        /// <summary>
        /// Values marked for the number of bracketed shots
        /// </summary>
        /// <param name="bracket_num">Number of bracketed shots</param>
        /// <returns>Values</returns>
        private List<int> getBracketNumList(int bracket_num)
        {
            // 0 and aebValue always come first. For 2 or 3 shots, or any other count not handled
            // below, that is the whole list.
            List<int> ret = new List<int>();
            ret.Add(0);
            ret.Add((int)(aebValue));

            switch (bracket_num)
            {
                case 3:
                    break;
                case 5:
                    // Five shots add a second offset. A multiple of 4 is doubled exactly (8 gives
                    // 16); 3, 11 and 19 are doubled minus one (11 gives 21); 5, 13 and 21 are
                    // doubled plus one (5 gives 11). Any other aebValue adds nothing, and 0 adds a
                    // second 0.
                    if (aebValue % (0x4) == 0x00)
                    {
                        ret.Add((int)(aebValue) * 2);
                    }
                    else if (aebValue == 0x3 || aebValue == 0xB || aebValue == 0x13)
                    {
                        ret.Add((int)(aebValue) * 2 - 1);
                    }
                    else if (aebValue == 0x5 || aebValue == 0xD || aebValue == 0x15)
                    {
                        ret.Add((int)(aebValue) * 2 + 1);
                    }
                    break;
                case 7:
                    // Seven shots add both the doubled and the tripled offset under the same three
                    // rules. For example, 8 gives 16 and 24, 3 gives 5 and 8, and 5 gives 11 and
                    // 16.
                    if (aebValue % (0x4) == 0x00)
                    {
                        ret.Add((int)(aebValue) * 2);
                        ret.Add((int)(aebValue) * 3);
                    }
                    else if (aebValue == 0x3 || aebValue == 0xB || aebValue == 0x13)
                    {
                        ret.Add((int)(aebValue) * 2 - 1);
                        ret.Add((int)(aebValue) * 3 - 1);
                    }
                    else if (aebValue == 0x5 || aebValue == 0xD || aebValue == 0x15)
                    {
                        ret.Add((int)(aebValue) * 2 + 1);
                        ret.Add((int)(aebValue) * 3 + 1);
                    }
                    
                    break;
                case 2:
                    break;
                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Point locations for the current step
        /// </summary>
        /// <returns></returns>
        private KeyValuePair<int, Point>[] getBracketLocation() {
            // Uses the same two switches as getScaleImage. The null return is reachable only for a
            // compStep outside the two enum members.
            if (this.compStep == CompStep.COMP_STEP_1_2)
            {
                if (cameraController.CameraModel.IsExposureComp2Step)
                {
                    return LocationPosStep2_1_2;
                }
                else
                {
                    return LocationPosStep3_1_2;
                }
            }
            else if (this.compStep == CompStep.COMP_STEP_1_3) {
                if (cameraController.CameraModel.IsExposureComp2Step)
                {
                    return LocationPosStep2_1_3;
                }
                else
                {
                    return LocationPosStep3_1_3;
                }
            }

            return null;
        }

        /// <summary>
        /// Determine the compensation step
        /// </summary>
        /// <returns>Compensation step</returns>
        private CompStep CheckCompStep() 
        {
            // Defaults to 1/3. In list order, the first value equal to 3 selects 1/3 and the first
            // equal to 4 selects 1/2, whichever appears first. Example: [0, 3, 4, …] gives 1/3,
            // while [0, 4, 8, …] gives 1/2.
            CompStep ret = CompStep.COMP_STEP_1_3;

            for (int i = 0; i < propertyList.AvailableList.Count; i++)
            {
                // The UInt16 cast keeps only the low 16 bits of each uint before the comparison
                // with 3 and 4.
                int compVal = (UInt16)propertyList.AvailableList[i];
                if (compVal == 3)
                {
                    ret = CompStep.COMP_STEP_1_3;
                    break;
                }
                else if (compVal == 4)
                {
                    ret = CompStep.COMP_STEP_1_2;
                    break;
                }
            }

            // With no compensation values at all, the AE bracket description in the camera model
            // decides instead, by the same first-match rule.
            if (propertyList.AvailableList.Count == 0)
            {
                for (int i = 0; i < cameraController.CameraModel.AEBracketDesc.NumElements; i++)
                {
                    int compVal = (UInt16)cameraController.CameraModel.AEBracketDesc.PropDesc[i];
                    if (compVal == 3)
                    {
                        ret = CompStep.COMP_STEP_1_3;
                        break;
                    }
                    else if (compVal == 4)
                    {
                        ret = CompStep.COMP_STEP_1_2;
                        break;
                    }
                }
            }
           
           return ret;
        }

        private int calcScaleShiftValue(uint comp_val)
        {
            bool is_reverse = comp_val > 0x80;

            // Codes above 0x80 are negative and are turned into a magnitude by subtracting them
            // from 0x100, so 0xF5 (245) becomes 11, and is_reverse remembers the sign.
            int diff_step_num = (int)((comp_val > 0x80) ? (0x100 - comp_val) : comp_val);
            int shift = 0;

            // A whole step counts 8 units: step is the remainder and shift_num the number of whole
            // steps. For 11 that gives step 3 and shift_num 1, and for 0 both are 0.
            int step = diff_step_num % 8;
            int shift_num = diff_step_num > 0 ? diff_step_num / 8 : diff_step_num;

            // Remainder 0 uses whole steps only; 3 or 6 add a third step; 4 adds a half step; 5
            // adds two thirds. With the non-2-step constants, 11 gives 30 + 10 = 40 px and 4 gives
            // 15 px.
            if (step == 0)
            {
                shift = (shift_num) * scale_shift_1;
            }
            else if (step % 0x3 == 0)
            {
                shift = (shift_num) * scale_shift_1 + scale_shift_1_3;
            }
            else if (step % 0x4 == 0)
            {
                shift = (shift_num) * scale_shift_1 + scale_shift_1_2;
            }
            else if (step % 0x5 == 0)
            {
                shift = (shift_num) * scale_shift_1 + scale_shift_1_3 * 2;
            }

            // Positive values move the scale further left of the offset and negative ones move it
            // right. With the non-2-step constants, 11 returns -152 - 40 = -192, 245 returns -152
            // + 40 = -112, and 0 returns -152.
            if (is_reverse)
            {
                return scale_shift_offset + shift;
            }
            else
            {
                return scale_shift_offset - shift;
            }
        }
        /// <summary>
        /// Without a controller the initial field values stay in place. Otherwise one of two
        /// constant sets is chosen; the IsExposureComp2Step set (15, 24, 45 and -222 in decimal)
        /// spaces the steps wider than the other (10, 15, 30, -152).
        /// </summary>
        private void initShiftValue() { 
            if(cameraController ==null)
                return;

            if (cameraController.CameraModel.IsExposureComp2Step)
            {
                scale_shift_1_3 = 0x0F;
                scale_shift_1_2 = 0x18;
                scale_shift_1 = 0x2D;
                scale_shift_offset = -0xDE;
            }
            else
            {
                scale_shift_1_3 = 10;
                scale_shift_1_2 = 15;
                scale_shift_1 = 30;
                scale_shift_offset = -152;
            }
           
        }


        /// <summary>
        /// Draw the image from the current value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updateImageFromCurrentValEventHandler(object sender, EventArgs e)
        {
            // Composition needs CameraModel to choose the scale and marks, so nothing is drawn
            // until a controller is set.
            if (cameraController == null)
                return;
            // The order matters: the background and scale are drawn first, then the marks onto
            // that same bitmap, and only then is the result handed to the OLC window.
            Image tmp_img = DrawBackGroundImage();
            tmp_img = DrawCompAndAebImage(tmp_img);
            olc.setOlcImage(tmp_img);
        }

        #region IOLCItem
        /// <summary>
        /// Previous value
        /// </summary>
        public override void prev()
        {
            if (cameraController == null)
                return;
            // The new value is shown and sent to the camera at once, without waiting for
            // confirmation. If the camera reports ExposureCompensation back, updateValue sets
            // propertyList and olc again from the reported value.
            uint value = propertyList.prev();
            olc.CurrentValue = value;
            Invalidate();
            cameraController.actionPerformed("setproperty",
                new PropertyChangedEventArgs((uint)PropertyID.ExposureCompensation,
                    0, sizeof(uint), value));

            updateButton();
        }
        /// <summary>
        /// Next value
        /// </summary>
        public override void next()
        {
            if (cameraController == null)
                return;
            // Same sequence as prev: take the neighbouring value from propertyList, show it, send
            // it as ExposureCompensation, then refresh the buttons.
            uint value = propertyList.next();
            olc.CurrentValue = value;
            Invalidate();
            cameraController.actionPerformed("setproperty",
                new PropertyChangedEventArgs((uint)PropertyID.ExposureCompensation,
                    0, sizeof(uint), value));

            updateButton();
        }
        /// <summary>
        /// First value
        /// </summary>
        public override void first()
        {
            if (cameraController == null)
                return;
            // Jumps to whatever propertyList.first() returns and sends it like prev and next do.
            uint value = propertyList.first();
            olc.CurrentValue = value;
            Invalidate();
            cameraController.actionPerformed("setproperty",
                new PropertyChangedEventArgs((uint)PropertyID.ExposureCompensation,
                    0, sizeof(uint), value));

            updateButton();
        }
        /// <summary>
        /// Last value
        /// </summary>
        public override void last()
        {
            if (cameraController == null)
                return;
            // Jumps to whatever propertyList.last() returns. Like first, it is offered only when
            // canLast reports true.
            uint value = propertyList.last();
            olc.CurrentValue = value;
            Invalidate();
            cameraController.actionPerformed("setproperty",
                new PropertyChangedEventArgs((uint)PropertyID.ExposureCompensation,
                    0, sizeof(uint), value));

            updateButton();
        }
        /// <summary>
        /// Whether a previous value exists
        /// </summary>
        /// <returns></returns>
        public override bool canPrev()
        {
            // These checks consult only propertyList. They ignore camera state and the AE bracket
            // list, which the Shift key paths query on their own.
            return propertyList.canPrev();
        }
        /// <summary>
        /// Whether a next value exists
        /// </summary>
        /// <returns></returns>
        public override bool canNext()
        {
            return propertyList.canNext();
        }
        /// <summary>
        /// Whether a first value exists
        /// </summary>
        /// <returns></returns>
        public override bool canFirst()
        {
            return propertyList.canFirst();
        }
        /// <summary>
        /// Whether a last value exists
        /// </summary>
        /// <returns></returns>
        public override bool canLast()
        {
            return propertyList.canLast();
        }
        /// <summary>
        /// Show the setting dialog
        /// </summary>
        public override void showSettingDialog()
        {
            
            // The dialog type follows IsSupportAEB. Only the AEB dialog is given the shot count
            // and the bracketing sequence that specialPropertyEventHandler collected.
            if (cameraController.CameraModel.IsSupportAEB)
            {
                using (OLCSetExposureCompAEBracket setDialog = new OLCSetExposureCompAEBracket())
                {
                    setDialog.BracketShotNum = this.bracket_shots_num;
                    setDialog.BracketingSequence = this.bracketing_sequence;
                    setDialog.SetCameraController(cameraController);
                    // Left and Top are in the parent's client coordinates, so the parent converts
                    // them to screen coordinates. The dialog opens with its top-left corner on the
                    // item's top-left corner.
                    Point parentP = this.Parent.PointToScreen(new Point(this.Left, this.Top));
                    setDialog.Top = parentP.Y;
                    setDialog.Left = parentP.X;
                    // The dialog is modal, and the using block disposes it once it closes.
                    setDialog.ShowDialog();
                }
            }
            else
            {
                using (OLCSetExposureComp setDialog = new OLCSetExposureComp())
                {
                    setDialog.SetCameraController(cameraController);
                    Point parentP = this.Parent.PointToScreen(new Point(this.Left, this.Top));
                    setDialog.Top = parentP.Y;
                    setDialog.Left = parentP.X;
                    setDialog.ShowDialog();
                }
            }
        }
        #endregion

        #region AE bracketing operation
        /// <summary>
        /// onMouseWheel()
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Shift with the wheel changes the AE bracket instead of the compensation.
            if ((ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                bool prev = this.aebList.canPrev();
                bool next = this.aebList.canNext();

                // 2-shot bracketing can always move in both directions
                if (cameraController.CameraModel.IsSupportAEBType &&
                    bracket_shots_num == 2)
                {
                    // With IsSupportAEBType and two shots, both directions stay open even at the
                    // ends of the list, because nextAEB and prevAEB then choose the direction of
                    // travel themselves.
                    prev = true;
                    next = true;
                }
                
                // The > comparison binds before ^, so mouseWheelReverse flips the meaning. A Delta
                // of +120 calls nextAEB normally and prevAEB when the flag is set.
                if (e.Delta > 0 ^ mouseWheelReverse)
                {
                    if (next) nextAEB();
                }
                else
                {
                    if (prev) prevAEB();
                }
            }
            else
            {
                // Without Shift the wheel is left to the base class.
                base.OnMouseWheel(e);
            }
        }
        /// <summary>
        /// Process dialog keys
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns>When it processed keys, it returns true.</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Shift with an arrow key drives the AE bracket, but only on cameras with
            // IsSupportAEB. Otherwise the key goes to the base class.
            if ((ModifierKeys & Keys.Shift) == Keys.Shift && cameraController.CameraModel.IsSupportAEB)
            {
                bool prev = this.aebList.canPrev();
                bool next = this.aebList.canNext();
                bool first = this.aebList.canFirst();
                bool last = this.aebList.canLast();

                // 2-shot bracketing can always move in both directions
                if ( cameraController.CameraModel.IsSupportAEBType &&
                    bracket_shots_num == 2 )
                {
                    prev = true;
                    next = true;
                    // In 2-shot mode with an AEB type, only left and right moves are offered.
                    // firstAEB and lastAEB do not handle the direction logic that nextAEB and
                    // prevAEB apply.
                    first = false;
                    last = false;
                }
                

                // Masking with Keys.KeyCode strips the modifier bits, so Shift+Left matches
                // Keys.Left. The arrow cases return true even when the move is not allowed, so the
                // key is consumed either way.
                switch (keyData & Keys.KeyCode)
                {
                    case Keys.Left:
                        if (prev) prevAEB();
                        return true;
                    case Keys.Right:
                        if (next) nextAEB();
                        return true;
                    case Keys.Down:
                        if (first) firstAEB();
                        return true;
                    case Keys.Up:
                        if (last) lastAEB();
                        return true;
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Next AE bracketing value
        /// </summary>
        private void nextAEB()
        {
            if (cameraController == null)
                return;

            uint value = 0x00;
            if (cameraController.CameraModel.IsSupportAEBType && 
                bracket_shots_num == 2)
            {
                // With bracketing off (AEBracket 0), the type is set to 0x02 before the first
                // step; DrawCompAndAebImage draws that type on the right-hand side. When
                // bracketing is already on, the list moves forward while the type is 0x02 and
                // backward otherwise. A right move on the left-hand type therefore steps the list
                // back.
                if (this.cameraController.CameraModel.AEBracket == 0x00)
                {
                    uint bracketTypeValue = 0x02;
                    this.cameraController.actionPerformed("setproperty",
                   new PropertyChangedEventArgs((uint)PropertyID.AEBracketType,
                       0, sizeof(uint), bracketTypeValue));
                    value = aebList.next();
                }
                else
                {
                    if (cameraController.CameraModel.AEBracketType == 0x02)
                        value = aebList.next();
                    else
                        value = aebList.prev();
                }
            }
            else
            {
                value = aebList.next();
            }

            // The value is only sent here. aebValue and aebList.CurrentValue change when the
            // camera reports AeBracket back through updateValue.
            cameraController.actionPerformed("setproperty",
                new PropertyChangedEventArgs((uint)PropertyID.AeBracket,
                    0, sizeof(uint), value));
        }

        /// <summary>
        /// Previous AE bracketing value
        /// </summary>
        private void prevAEB()
        {
            if (cameraController == null)
                return;

            uint value = 0x00;
            if (cameraController.CameraModel.IsSupportAEBType &&
                bracket_shots_num == 2 )
            {
                if (this.cameraController.CameraModel.AEBracket == 0x00)
                {
                    // Starting from 0, this sets type 0x01 and still steps the list forward, just
                    // as nextAEB does from 0. Once bracketing is on, the direction is the reverse
                    // of nextAEB's for the same type.
                    uint bracketTypeValue = 0x01;
                    this.cameraController.actionPerformed("setproperty",
                   new PropertyChangedEventArgs((uint)PropertyID.AEBracketType,
                       0, sizeof(uint), bracketTypeValue));
                    value = aebList.next();
                }
                else
                {
                    if (cameraController.CameraModel.AEBracketType == 0x02)
                        value = aebList.prev();
                    else
                        value = aebList.next();
                }
            }
            else
            {
                value = aebList.prev();
            }
            cameraController.actionPerformed("setproperty",
                new PropertyChangedEventArgs((uint)PropertyID.AeBracket,
                    0, sizeof(uint), value));
        }

        /// <summary>
        /// Last AE bracketing value
        /// </summary>
        private void lastAEB()
        {
            if (cameraController == null)
                return;

            // Takes the end value straight from aebList, with no 2-shot handling. ProcessDialogKey
            // blocks this path in that mode.
            uint value = aebList.last();
            cameraController.actionPerformed("setproperty",
                new PropertyChangedEventArgs((uint)PropertyID.AeBracket,
                    0, sizeof(uint), value));
        }

        /// <summary>
        /// First AE bracketing value
        /// </summary>
        private void firstAEB()
        {
            if (cameraController == null)
                return;

            // Mirrors lastAEB at the other end of aebList, with the same restriction in 2-shot
            // mode.
            uint value = aebList.first();
            cameraController.actionPerformed("setproperty",
                new PropertyChangedEventArgs((uint)PropertyID.AeBracket,
                    0, sizeof(uint), value));
        }
        #endregion

        #region Key handling
        /// <summary>
        /// Process Cmd key
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns>True when the key was processed</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == 0x100)   // WM_KEYDOWN
            {
                // Enter opens the setting dialog. Returning true marks the key as processed, so it
                // goes no further through the form's command key handling.
                if (keyData == Keys.Return)
                {
                    showSettingDialog();
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion
    
        /// <summary>
        /// Gives update() a uint constant for the EvfViewType comparison, taken from
        /// DisplaySimulationSetting.EvfViewSimType.ExpSimEnable.
        /// </summary>
        private static class EOSStaticValue
        {
            /// <summary>Live view exposure simulation value under which this item shows the exposure.</summary>
            public enum EvfViewType : uint { EvfOLCExp = (uint)DisplaySimulationSetting.EvfViewSimType.ExpSimEnable }
        }
    }
    
}
