using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace ChatGPT.WSControls
{
    /// <summary>
    /// One stored request as a row of WSLinksListBox.
    /// </summary>
    public class WSLinkItem
    {
        public string MessageText;
    }

    /// <summary>
    /// The rows of WSLinksListBox; tells the box when a row is added.
    /// </summary>
    public class WSLinkItemCollection : Collection<WSLinkItem>
    {
        public event AddedEventHandler Added;

        protected override void InsertItem(int index, WSLinkItem item)
        {
            base.InsertItem(index, item);
            Added?.Invoke();
        }
    }

    /// <summary>
    /// Scrolling list that draws its own rows, one per item, and selects the row that is clicked.
    /// </summary>
    public class WSLinksListBox : ScrollableControl
    {
        public WSLinkItemCollection Items = new WSLinkItemCollection();
        private int selectedIndex = -1;

        public WSLinksListBox()
        {
            DoubleBuffered = true;
            Items.Added += Items_Added;
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                selectedIndex = value;
                Invalidate();
            }
        }

        public WSLinkItem SelectedItem
        {
            get { return selectedIndex >= 0 ? Items[selectedIndex] : null; }
            set { SelectedIndex = Items.IndexOf(value); }
        }

        private int RowHeight
        {
            get { return Font.Height + 4; }
        }

        private void Items_Added()
        {
            // The width set by the form stays; the height makes room for every row.
            AutoScrollMinSize = new Size(AutoScrollMinSize.Width, Items.Count * RowHeight);
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            int index = (e.Y - AutoScrollPosition.Y) / RowHeight;
            if (index < Items.Count) SelectedIndex = index;
            base.OnMouseClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int width = Math.Max(ClientSize.Width, AutoScrollMinSize.Width);
            for (int i = 0; i < Items.Count; i++)
            {
                Rectangle row = new Rectangle(AutoScrollPosition.X, AutoScrollPosition.Y + i * RowHeight, width, RowHeight);
                if (i == selectedIndex) e.Graphics.FillRectangle(SystemBrushes.Highlight, row);
                TextRenderer.DrawText(e.Graphics, Items[i].MessageText, Font, row, ForeColor, TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            base.OnPaint(e);
        }
    }
}
