using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Shows a save path as a tree: one line per entry, each one step further in, with the folder
    /// icon for entries before FileIndex and the file icon from FileIndex on.
    /// </summary>
    public class FolderDisplayPanel : Control
    {
        private const int Indent = 16;
        private readonly List<string> items = new List<string>();

        public FolderDisplayPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            FileIndex = int.MaxValue;
        }

        public Icon FolderIcon { get; set; }
        public Icon FileIcon { get; set; }

        /// <summary>Index of the first entry drawn as a file; all entries are folders by default.</summary>
        public int FileIndex { get; set; }

        public IEnumerable<string> Collection
        {
            get { return items.ToArray(); }
            set
            {
                items.Clear();
                if (value != null) items.AddRange(value);
            }
        }

        public void Clear() { items.Clear(); }
        public void Add(string item) { items.Add(item); }
        public void AddRange(IEnumerable<string> range) { items.AddRange(range); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int lineHeight = System.Math.Max(Font.Height, 16) + 2;
            using (Brush brush = new SolidBrush(ForeColor))
            {
                for (int i = 0; i < items.Count; i++)
                {
                    int x = i * Indent;
                    int y = i * lineHeight;
                    Icon icon = i < FileIndex ? FolderIcon : FileIcon;
                    if (icon != null)
                        e.Graphics.DrawIcon(icon, new Rectangle(x, y, 16, 16));
                    e.Graphics.DrawString(items[i], Font, brush, x + 18, y + (16 - Font.Height) / 2);
                }
            }
        }
    }
}
