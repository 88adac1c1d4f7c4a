/*
 * Turns a mask image into a clipping Region by tracing the outline of its opaque black pixels into
 * a polygon and filling it as a GraphicsPath. The region is built the first time MaskRegion is
 * read while ImageMask holds an image, then cached and returned as is. MaskPoints walks the black
 * area's left edge downward, its bottom edge rightward, its right edge upward and its top edge
 * leftward. It inserts corner points so each edge stays horizontal or vertical.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace CustomControl {
	/// <summary>
	/// BitmapButton creates one instance per button to hold that button's mask and cached region.
	/// </summary>
	public class ImageMaskRegion {
		#region Constructor

		/// <summary>
		/// ImageRegionの初期化
		/// </summary>
		public ImageMaskRegion(){
			this.offset = new Point(0,0);
		}

		#endregion

		#region Properties

		/// <summary>
		/// 読み込まれたマスクイメージ
		/// </summary>
		public Image ImageMask{
			get{ return this.imageMask; }
			set{ this.imageMask = value; }
		}

		/// <summary>
		/// 抜き抜き用のリージョン 取得時点で作成される
		/// </summary>
		public Region MaskRegion{
			get{
				// リージョンが存在しなく、かつマスク用のイメージが存在していたなら、
				// 新たにリージョンを生成する。
				if(this.maskRegion == null && this.imageMask != null){

					// マスクイメージより、抜き抜きの輪郭を生成する
                    Point[] points = MaskPoints(this.imageMask);

					// points is null when the mask has no pure black pixel. maskRegion then stays
					// null and the button's region is left unchanged.
					if(points != null){
                        // offset分、points座標をずらす
                        for (int i = 0; i < points.Length; i++)
                        {
                            // offset is set to (0,0) in the constructor and nothing in the class
                            // changes it, so this shift leaves the points as they are.
                            points[i].X += this.offset.X;
                            points[i].Y += this.offset.Y;
                        }

						// 描画ルーチン作成
                        byte[] pointTypes = new byte [points.Length];
						// Type 0 starts the figure and type 1 draws a straight line to each
						// following point, which makes one polygon. Winding fills its whole
						// interior.
						pointTypes[0] = 0;
						for(int i=1; i < pointTypes.Length; i++) pointTypes[i] = 1;
						
						// 描画ルーチンの生成
						System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath(
							points, pointTypes, System.Drawing.Drawing2D.FillMode.Winding);

						// マスクリージョンの生成
						this.maskRegion = new Region(gp);
					}
				}
				// Once built, the same Region is returned on every later read without rebuilding.
				return this.maskRegion; 
			}
		}

		#endregion

        #region Privates

		/// <summary>
		/// マスク用イメージ
		/// </summary>
		private Image imageMask;

		/// <summary>
		/// マスク用リージョン
		/// nullのときは、MaskRegionが呼ばれた瞬間に生成される。
		/// </summary>
		private Region maskRegion;

		/// <summary>
		/// イメージファイルとPictureBoxのリージョンのオフセット
		/// の位置
		/// </summary>
		private Point offset;

		/// <summary>
		/// 抜き抜きの輪郭を描く座標を返す。Imageはマスクに使うもので、
		/// 黒い部分が抜かれない部分になる。
		/// </summary>
		/// <param name="mask">マスク用イメージ</param>
		private Point[] MaskPoints(Image mask){
			// マスクイメージからビットマップを作り、輪郭作りに使う
			Bitmap bmp = new Bitmap(mask);
	
			// 輪郭描画用点列
			List<Point> list = new List<Point>();

			int x, y;

			// 抜かれない部分（黒)
			Color keyColor = Color.FromArgb( 0, 0, 0 );

			// まず一点目の取得   
			// 上から順に上辺から調べ、色がkeyColorなら格納。  
			for(y = 0; y < this.imageMask.Height; y++){
				for(x = 0; x < this.imageMask.Width; x++){
					// Only fully opaque pure black pixels match, because the pixel must equal
					// FromArgb(0,0,0), whose alpha is 255.
					if(bmp.GetPixel(x,y) == keyColor){
						// A row whose leftmost black x equals the last point's x adds nothing. A
						// change adds a corner at the previous x one row up, then the new point.
						// Example: leftmost x values of 2, 2 and 1 in rows 0 to 2 give (2,0),
						// (2,1), (1,2).
						if(list.Count == 0 || list[list.Count-1].X != x){
							// 最後のX,Y素通りしているとき
							if(list.Count>0 && list[list.Count-1].Y != y-1)
								list.Add( new Point(list[list.Count-1].X,y-1));

							// 次の一点を追加
							list.Add( new Point(x,y));
						}
						// Only the first black pixel in each row counts.
						break;
					}
				}
			}

			// No black pixel was found, so there is no outline and MaskRegion builds no region.
			if(list.Count ==0) return null;

			// X,Y以外の時、つまり右辺以外を調査
			x = list[list.Count-1].X;
			// この境目がどかんとはずれる場合あり
			for(; x < this.imageMask.Width; x++){
				// Y座標下端辺調査
				for(y = this.imageMask.Height - 1; y >= 0; y--){
					// Scanning each column from the bottom finds its lowest black pixel. A changed
					// y adds a corner at the previous column before the new point.
					if(bmp.GetPixel(x,y) == keyColor){
						if(list[list.Count-1].Y != y){
							if(list[list.Count-1].X != x-1)
								// 法線の補間点挿入
								list.Add( new Point(x-1,list[list.Count-1].Y));

							// 次の一点を追加
							list.Add( new Point(x,y));
						}
						break;
					}
				}
			}

			// 左辺以外の時、つまり下辺
			y = list[list.Count-1].Y;
			for(; y >= 0; y--){
				// X座標右端辺調査
				for(x = this.imageMask.Width - 1; x >= 0; x--){
					// Rightmost black pixel of each row, walking upward from the row where the
					// bottom edge ended.
					if(bmp.GetPixel(x,y) == keyColor){
						if(list[list.Count-1].X != x){
							if(list[list.Count-1].Y != y+1)
								// 法線の補間点挿入
								list.Add( new Point(list[list.Count-1].X,y+1));

							// 次の一点を追加
							list.Add( new Point(x,y));
						}
						break;
					}
				}
			}

			// 左辺調査
			x = list[list.Count-1].X;
			for(; x >= 0; x--){
				// Y座標上端辺調査
				for(y = 0; y < this.imageMask.Height; y++){
					// Topmost black pixel of each column, walking leftward back toward the
					// starting point.
					if(bmp.GetPixel(x,y) == keyColor){
						if(list[list.Count-1].Y != y){
							if(list[list.Count-1].X != x+1)
								// 法線の補間点挿入
								list.Add( new Point(x+1,list[list.Count-1].Y));

							// 次の一点を追加
							list.Add( new Point(x,y));
						}
						break;
					}
				}
			}

            // 確認しげしげ
            for (int i = 1; i < list.Count; i++)
                if (list[i] == list[0])
                    while (i < list.Count)
                        list.RemoveAt(i);
                        

            // The loop above cuts the list at the first later point equal to the start, so the
            // outline ends where it closes.
            return list.ToArray();
		}
		#endregion
	}
}
