/*
 * A typed list of Panel pages owned by a Panels control, which keeps the owner's selection in step
 * with changes to the list. A page inserted through Add, AddRange or Insert becomes the selected
 * page. Removing the selected page moves the selection to the page that took its index, or to the
 * new last page. The hooks run inside CollectionBase around each change and reach the owner only
 * through its SelectedIndex setter.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Collections;

namespace CustomControl
{
	/// <summary>
	/// PanelCollection の概要の説明です。
	/// </summary>
    public class PanelCollection : System.Collections.CollectionBase {
	       	// variable
        	private Panels owner;
        	/// <summary>
        	/// Carries the OnRemove result over to OnRemoveComplete for the one removal in
        	/// progress.
        	/// </summary>
        	private bool removingSelected;
			//--------------------------------
			// constractor
			//--------------------------------
        	internal PanelCollection(Panels owner) : base() {
        	    this.owner = owner;
        	}

			//--------------------------------
			// public method
			//--------------------------------
	        public Panel this[int index] {
	            get {return (Panel)List[index]; }
        	    // Replacing an element goes through CollectionBase's set hooks rather than the
        	    // insert hooks, so the selection does not follow it.
        	    set {List[index] = value;}
        	}

		public int Add(Panel value) {
			return List.Add(value);
		}

        	/// <summary>
        	/// Each page is added in turn, and each add selects it, so the last page in the array
        	/// ends up selected.
        	/// </summary>
        	public void AddRange(Panel[] pages) {
        	    foreach (Panel page in pages) {
        	        Add(page);
        	    }
        	}

        	public int IndexOf(Panel value) {
        	    return List.IndexOf(value);
        	}

        	public void Insert(int index, Panel value) {
        	    List.Insert(index, value);
        	}

        	public void Remove(Panel value) {
        	    List.Remove(value);
        	}

        	public bool Contains(Panel value) {
        	    return List.Contains(value);
        	}

        	protected override void OnInsertComplete(int index, Object value) {
        	    base.OnInsertComplete(index, value);
        	    owner.SelectedIndex = index;
        	}

		protected override void OnRemove(int index, Object value) {
			  base.OnRemove(index, value);
			  removingSelected = owner.SelectedIndex == index;
		}

		protected override void OnRemoveComplete(int index, Object value) {
			  base.OnRemoveComplete(index, value);
			  // Whether the removed panel was selected is recorded in OnRemove, before removal,
			  // because SelectedIndex reads -1 once the selected panel has left the list.
			  if (removingSelected) {
				  // Example: with pages 0 to 2 and page 2 selected, removing it leaves Count 2, so
				  // the selection goes to 1. Removing a selected page 0 instead selects the page
				  // that moved into index 0.
				  if (index < InnerList.Count) {
					  owner.SelectedIndex = index;
				  }else{
					  owner.SelectedIndex = InnerList.Count - 1;
				  }
			  }
		}	
    }
}
