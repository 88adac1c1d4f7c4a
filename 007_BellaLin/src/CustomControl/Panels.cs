/*
 * Stacks a collection of Panel pages inside one control and shows one page at a time, sized to
 * fill the control. Selecting a page through SelectedIndex or SelectedPage hides the current page,
 * parents and sizes the new one, brings it to the front and focuses its first focusable child.
 * ShowPage does the same without moving focus. PanelCollection calls back into SelectedIndex on
 * insert and remove, so adding or removing pages switches the display. At design time, selecting a
 * page in the designer also shows it, through the selection service picked up when Site is set.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace CustomControl
{
	/// <summary>
	/// Panels の概要の説明です。
	/// </summary>
    public class Panels : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The page currently shown; it is null until a page is first activated.
        /// </summary>
        private Panel selectedPage;
        private PanelCollection pages;
        /// <summary>
        /// Kept so the SelectionChanged handler can be detached again when the site changes.
        /// </summary>
        private ISelectionService selectionService;

        [Category("Wizard"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("ページコレクションを取得します。")]
        public PanelCollection Pages {
            get { return pages; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public Panel SelectedPage {
            get { return selectedPage; }
            set { ActivatePage(value);}
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public Panel ShowPage {
            set { VisiblePage(value);}
        }

        public int SelectedIndex {
            // Returns -1 when nothing is selected or when the selected page is no longer in the
            // collection.
            get { return pages.IndexOf(selectedPage); }
            set {
                // With no pages, any value is accepted and ignored. The value -1 passes the range
                // check below but selects nothing.
                if (pages.Count == 0) {
                    ActivatePage(-1);
                }else if (value < -1 || value >= pages.Count) {
                    // Example: with 3 pages, a value of 3 throws with the message "between 0 and
                    // 2".
                    throw new ArgumentOutOfRangeException("SelectedIndex", value, "The page index must be between 0 and " + Convert.ToString(pages.Count - 1));
                }else {
                    ActivatePage(value);
                }
            }
        }

        private void ActivatePage(int index) {
            if ((index < 0 ) || (index >= pages.Count)) {
                return;
            }
            Panel page = pages[index];
            ActivatePage(page);
        }

        private void ActivatePage(Panel page) {
            try {
                // 指定されたページがなければ抜ける
                if (!pages.Contains(page)) {
                    return;
                }
                // 現在表示しているページを隠す
                if (selectedPage != null) {
                    selectedPage.Visible=false;
                }
                // 指定されたページをセットして表示する
                selectedPage = page;
                if (selectedPage != null) {
                    // Setting Parent adds the page to this control's Controls, which is what lets
                    // it be drawn here.
                    selectedPage.Parent = this;

                    if (!this.Contains(selectedPage)) {
                        Container.Add(selectedPage);
                    }

                    // Sizes the page to the control's size at the moment of activation, for
                    // example 800 by 600 with the default size.
                    selectedPage.SetBounds(0, 0, Width, Height);

                    selectedPage.Visible = true;
                    // Raises the page above its sibling pages in the z-order so it is drawn on
                    // top.
                    selectedPage.BringToFront();

                    // This focus step is the only thing that separates activation from
                    // VisiblePage.
                    FocusFirstTabIndex(selectedPage);
                }

                if (selectedPage != null) {
                    selectedPage.Invalidate();
                }else {
                    Invalidate();
                }

				}catch(Exception e){
				}
        	}

		/// <summary>
		/// Searches only direct children, not nested controls. The focusable child with the lowest
		/// TabIndex wins, and on a tie the first one in Controls order stays, because the
		/// comparison is strict. Example: children with TabIndex 3 and 1 give the one with 1. With
		/// no focusable child, the container itself gets focus.
		/// </summary>
		private void FocusFirstTabIndex(Control container){
			Control selectedControl = null;
			foreach(Control c in container.Controls){
				if(c.CanFocus){
					if(selectedControl == null || c.TabIndex < selectedControl.TabIndex ){
						selectedControl = c;
					}
				}
			}
			if(selectedControl!=null){
				selectedControl.Focus();
			}else{
				container.Focus();
			}
		}

     	   	/// <summary>
     	   	/// Runs the same steps as ActivatePage(Panel) except the focus step, so ShowPage can
     	   	/// switch the visible page while keyboard focus stays where it is. It also replaces
     	   	/// selectedPage, so SelectedPage and SelectedIndex report the page shown this way.
     	   	/// </summary>
     	   	private void VisiblePage(Panel page) {
          	      	try {
            	    	if (!pages.Contains(page)) {
           	         	return;
            	    	}
           	         	// 現在表示しているページを隠す
            	    	if (selectedPage != null) {
              	  			selectedPage.Visible=false;
            	    	}
           				// 指定されたページをセットして表示する
            	    	selectedPage = page;
           		 		if (selectedPage != null) {
              	  			selectedPage.Parent = this;
                			if (!this.Contains(selectedPage)) {
                   				Container.Add(selectedPage);
                			}

                			selectedPage.SetBounds(0, 0, Width, Height);
                			selectedPage.Visible=true;
                			selectedPage.BringToFront();
            	    	}

            	    	if (selectedPage != null) {
                			selectedPage.Invalidate();
            	    	}else {
                			Invalidate();
            	    	}

          	      	}catch(Exception e){
           	     }
        	}

		public override System.ComponentModel.ISite Site {
			get { return base.Site; }
			set {
                // Detaches from the previous site's service first, so moving the control to
                // another site does not leave a second handler attached.
                if (selectionService != null) {
                    selectionService.SelectionChanged -= new EventHandler(OnSelectionChanged);
                }
                base.Site = value;
                if (base.Site == null) {
                    return;
                }
                // If the new site offers no selection service, nothing is hooked and designer
                // selection does not switch pages.
                selectionService = (ISelectionService)Site.GetService(typeof(ISelectionService));
                if (selectionService != null) {
                    selectionService.SelectionChanged += new EventHandler(OnSelectionChanged);
                }
			}
		}
		private void OnSelectionChanged(object sender, EventArgs args) {
                // Only panels that are in pages switch the view, because ActivatePage ignores any
                // others. Selecting a button inside a page therefore leaves the page as it is.
                if (selectionService != null && selectionService.PrimarySelection is Panel) {
                    ActivatePage((Panel)selectionService.PrimarySelection);
                }
        }


  /// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Panels()
		{
			// この呼び出しはデザイナのために必要です。
			InitializeComponent();

			// Double buffering together with AllPaintingInWmPaint and UserPaint reduces flicker
			// when pages change; ResizeRedraw repaints on every resize.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			// This must come before the BackColor assignment, because WinForms rejects a
			// transparent BackColor on a control that does not support it.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.Transparent;

            // Created last, so pages is null until here and SelectedIndex, Pages and ActivatePage
            // must not be reached earlier during construction.
            pages = new PanelCollection(this);
		}
		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Panels
			// 
			this.Name = "Panels";
			this.Size = new System.Drawing.Size(800, 600);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
