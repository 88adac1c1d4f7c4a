/*
 * Shows a channel ID number as a row of images and lets the user change it through a modal dialog.
 * Initialize builds an OLCWindow with an empty value list. When a property description arrives,
 * updateList expands it into the allowed values, and createOlc registers the image names for each
 * value's normal, mouse-over, focused and disabled looks. updateValue receives value changes,
 * stores them in olc and propertyList, and repaints; OnPaint hands drawing to olc.
 * showSettingDialog opens SetOlcStrbChannelID at the control's position and writes a changed value
 * back through setProperty. Both update handlers filter on propertyID and move to the UI thread
 * before touching state.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;

namespace BellaLin
{
    class OlcStrbChannelID : OlcStrbItem
    {
        //-------------------------------------------------
        // ▽　メンバ変数
        //-------------------------------------------------
        private OLCWindow<int> olc;
        /// <summary>
        /// Keeps the allowed values and the last received value; its AvailableList is the list
        /// createOlc was last given and the one passed to the settings dialog.
        /// </summary>
        private PropertyList<int> propertyList;
        //-------------------------------------------------
        // △　メンバ変数
        //-------------------------------------------------

        #region ========================== コンポーネント宣言 ==========================
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// デザイナサポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        /************************************************
         * CONSTRUCTOR                                  *
         ************************************************/
        #region ========================== コンストラクタ ==========================

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        public OlcStrbChannelID()
        {
            Initialize();
        }
        #endregion

        //-------------------------------------------------
        // ▽　メソッド
        //-------------------------------------------------
        #region ========================== 初期化処理 ==========================
        /// <summary>
        /// 初期化できる時に一回呼び出す（型に依存する処理を記述）
        /// </summary>
        private void Initialize()
        {
            // 画面上のコントロールサイズ設定
            Size = new System.Drawing.Size(78, 32);

            //-------------------------------------------------------------
            // ▽　推奨値一覧の設定　ここから
            //-------------------------------------------------------------
            propertyList = new PropertyList<int>();
            // Starts empty, so the createOlc call below only lays out positions and registers no
            // values until updateList supplies a description.
            propertyList.AvailableList = new List<int>();
            //-------------------------------------------------------------
            // △　推奨値一覧の設定　ここまで
            //-------------------------------------------------------------

            //-------------------------------------------------------
            // ▽　OLC設定　ここから
            //-------------------------------------------------------
            // OLC作成
            olc = new OLCWindow<int>();

            // リソースファイル設定
            olc.Resource = new System.Resources.ResourceManager("BellaLin.StroboResource",
                this.GetType().Assembly);

            // CurrentValueを変化させたら再描画されるイベント設定
            this.StatusChanged += new EventHandler(olc.StatusChanged);

            // OLCのパーツ並び
            // 数値を設定
            createOlc(propertyList.AvailableList);

            // プロパティ数値初期化
            olc.CurrentValue = 0;
            // Sets both the OLC value and the inherited CurrentValue to 0, so drawing and the
            // dialog start from the same value.
            CurrentValue = 0;
            //-------------------------------------------------------
            // △　OLC設定　ここまで
            //-------------------------------------------------------

        }
        #endregion

        #region ========================== OLCパーツ並べ設定 処理 ==========================
        /// <summary>
        /// Rebuilds the part layout and the image names for every value in list. Each registration
        /// takes an array of alternating location key and image name. The state suffixes _N, _R, _C
        /// and _D select the normal, mouse-over, focused and disabled images.
        /// </summary>
        private void createOlc(List<int> list)
        {
            int q_1000 = 0;
            int q_100 = 0;
            int q_10 = 0;
            int q_1 = 0;
 
            // 千の位位置
            olc.clearChildLocation();
            // The location variables are named after digit places, but the arrays below put the
            // fixed count label at this first location and shift each digit one location right:
            // thousands at x = 3, hundreds at 19, tens at 35 and ones at 51.
            string loc01000 = olc.addChildLocation(new Point(0, 0));

            // 百の位位置
            string loc0100 = olc.addChildLocation(new Point(3, 0));

            // 十の位位置
            string loc010 = olc.addChildLocation(new Point(19, 0));

            // 一の位位置
            string loc01 = olc.addChildLocation(new Point(35, 0));

            // 単位
            string loc = olc.addChildLocation(new Point(51, 0));
            
            // コントロールサイズを選定
            olc.setOlcSize(Size);

            //特別なパーツ名
            string Normal_count = "EU_ID_COUNT_N";
            string Rselect_count = "EU_ID_COUNT_R";
            string Focus_count = "EU_ID_COUNT_C";
            string Disable_count = "EU_ID_COUNT_D";

            // 引数がnullならリターンする
            if (list == null)
            {
                // A null list returns after the locations and size are set, so the layout is ready
                // but this call registers no values.
                return;
            }

            for (int i = 0; i < list.Count; i++)
            {
                int channelId = list[i];
                // Splits channelId into decimal digits, e.g. 1205 gives 1, 2, 0, 5. Values of 10000 or
                // more give a thousands part above 9, which has no matching image name.
                q_1000 = channelId / 1000;
                q_100 = (channelId % 1000) / 100;
                q_10 = (channelId % 100) / 10;
                q_1 = channelId % 10;
                string thousand;
                string hundred;
                string ten;
                // Places above the highest nonzero digit use the EU_STROBO_NUMBER_000 image
                // instead of a digit image. For 5 the first three digit slots get it, for 45 the
                // first two, for 305 only the thousands slot, and for 1205 none. A value of 0
                // fails every test because q_1 is 0, so it falls to the else branch and gets the 0
                // digit image in all four places.
                if (q_1000 == 0 && q_100 == 0 && q_10 == 0 && q_1 != 0)
                {
                    thousand = "EU_STROBO_NUMBER_000";
                    hundred = "EU_STROBO_NUMBER_000";
                    ten = "EU_STROBO_NUMBER_000";
                }
                else if (q_1000 == 0 && q_100 == 0 && q_10 != 0)
                {
                    thousand = "EU_STROBO_NUMBER_000";
                    hundred = "EU_STROBO_NUMBER_000";
                    ten = "EU_STROBO_NUMBER_" + q_10.ToString();
                }
                else if (q_1000 == 0 && q_100 != 0)
                {
                    thousand = "EU_STROBO_NUMBER_000";
                    hundred = "EU_STROBO_NUMBER_" + q_100.ToString();
                    ten = "EU_STROBO_NUMBER_" + q_10.ToString();
                }
                else
                {
                    thousand = "EU_STROBO_NUMBER_" + q_1000.ToString();
                    hundred = "EU_STROBO_NUMBER_" + q_100.ToString();
                    ten = "EU_STROBO_NUMBER_" + q_10.ToString();
                }

                // Each array holds five location/name pairs. The ones digit name is built inline
                // because it never uses the leading-place image.
                olc.addNormal(channelId, new string[] { loc01000,      Normal_count, 
                                                  loc0100,       thousand + "_N", 
                                                  loc010,        hundred + "_N", 
                                                  loc01,         ten + "_N", 
                                                  loc,           "EU_STROBO_NUMBER_" + q_1.ToString() + "_N" });

                olc.addMouseOver(channelId, new string[] { loc01000,      Rselect_count, 
                                                     loc0100,       thousand + "_R", 
                                                     loc010,        hundred + "_R", 
                                                     loc01,         ten + "_R", 
                                                     loc,           "EU_STROBO_NUMBER_" + q_1.ToString() + "_R" });

                olc.addFocused(channelId, new string[] { loc01000,      Focus_count, 
                                                   loc0100,       thousand + "_C", 
                                                   loc010,        hundred + "_C", 
                                                   loc01,         ten + "_C", 
                                                   loc,           "EU_STROBO_NUMBER_" + q_1.ToString() + "_C" });

                // The disabled look registers only the count label at the first location, so no
                // digit images are named for that state.
                olc.addDisable(channelId, new string[] { loc01000, 
                                                   Disable_count });
            }

        }
        #endregion 
        
        #region ========================== プロパティ値更新処理 ==========================
        /// <summary>
        /// プロパティの値変更を受けて自身の表示を更新する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // Change events for other properties are ignored.
            if (e.PropertyID == this.propertyID)
            {
                // On a worker thread, the call is queued back onto the UI thread with the same
                // arguments and this invocation returns; the queued call then passes this test and
                // performs the update.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke
                    (
                        new PropertyChangedEventHandler(updateValue),
                        new object[] { sender, e }
                    );
                    return;
                }

                //-------------------------------------------------------------
                // ▽　Control上CurrentValue受け取り値変換  ここから
                //-------------------------------------------------------------
                olc.CurrentValue = (int)e.Data;
                // e.Data must hold a boxed int, because unboxing any other type throws
                // InvalidCastException. Only olc and propertyList receive the value here; the
                // inherited CurrentValue is left as it was.
                propertyList.CurrentValue = (int)e.Data;
                //-------------------------------------------------------------
                // △　Control上CurrentValue受け取り値変換  ここまで
                //-------------------------------------------------------------

                // 画面更新
                this.Invalidate();

            }
        }
        #endregion 

        #region ========================== プロパティ値リスト更新処理 ==========================
        protected override void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if(e.PropertyID == this.propertyID)
            {
                // Uses the same property filter and UI-thread hop as updateValue.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke
                    (
                        new PropertyDescChangedEventHandler(updateList),
                        new object[] { sender, e }
                    );
                    return;
                }

                //-------------------------------------------------------------
                // ▽　Control上CurrentValue受け取り値変換  ここから
                //-------------------------------------------------------------
                List<int> list = new List<int>();
                // PropDesc is read as min, max and step; for 1, 10 and 3 the loop adds 1, 4, 7 and
                // 10. Any other element count leaves list empty, so createOlc gets no values to
                // register.
                if (e.PropertyDesc.NumElements == 3)
                {
                    // A step of zero or less adds only min. The counter is a long, so a max of
                    // int.MaxValue cannot overflow it.
                    for (long i = e.PropertyDesc.PropDesc[0];
                             i <= e.PropertyDesc.PropDesc[1];
                             i += e.PropertyDesc.PropDesc[2])
                    {
                        list.Add((int)i);
                        if (e.PropertyDesc.PropDesc[2] <= 0)
                        {
                            break;
                        }
                    }
                }
                // The list is stored before createOlc runs, so the dialog and the part images are
                // built from the same list.
                propertyList.AvailableList = list;
                //-------------------------------------------------------------
                // △　Control上CurrentValue受け取り値変換  ここまで
                //-------------------------------------------------------------

                createOlc(list);

                // Queues a repaint so that OnPaint draws with the newly registered images.
                this.Invalidate();
            }
        }
        #endregion

        #region ========================== 画面描画処理 ==========================
        /// <summary>
        /// OSから呼ばれる画面描画処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Draws the base control first, then lets olc draw its parts on top, with this control
            // passed as the owner.
            if (olc != null)
                olc.OnPaint(this, e);
        }
        #endregion

        #region ========================== 設定ウィンドウ表示処理 ==========================
        /// <summary>
        /// 設定ウィンドウを表示する
        /// </summary>
        public override void showSettingDialog()
        {
            // The using block disposes the dialog after it closes and its value has been read.
            using (SetOlcStrbChannelID a = new SetOlcStrbChannelID())
            {
                //-------------------------------------------------------------
                // ▽　設定ウィンドウ初期値設定　ここから
                //-------------------------------------------------------------
                a.SetAvailableList(propertyList.AvailableList);
                a.CurrentValue = CurrentValue;
                //-------------------------------------------------------------
                // △　設定ウィンドウ初期値設定　ここまで
                //-------------------------------------------------------------

                // 設定ダイアログを設定位置に開く
                Point motherLocate = Parent.PointToScreen(new Point(Left, Top));
                // Left and Top are in the parent's client coordinates, so PointToScreen turns the
                // control's top-left corner into a screen position for the dialog. The control
                // must have a Parent, because Parent is dereferenced here.
                a.Left = motherLocate.X;
                a.Top = motherLocate.Y;

                // 設定ダイアログを表示して結果を取得する。
                a.ShowDialog(ParentForm);

                // 値が変更されていたらプロパティに反映する
                if (a.CurrentValue != this.currentValue)
                {
                    // The dialog value is compared with the currentValue field and sent through
                    // setProperty only when it differs, so closing without a change sends nothing.
                    setProperty(propertyID, a.CurrentValue);
                }
            }

        }
        #endregion

    }
}
