/*
 * Renders drop feedback while a row is moved in a WPF list view. The adorner reads the static
 * WPFCListView.MovingDstRow each time it renders. If that index has a realized container, it draws
 * a 2-unit highlight-colored line at the top edge of that row. Hit testing is off, so mouse input
 * passes through to the list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

using WPFC;
using ListView = System.Windows.Controls.ListView;

namespace WPFC
{
    /*
     * ListViewDragFeedbackSeparator
     */
    //Draws, over the list, the line above the row a moving row would land on (WPFCListView.MovingDstRow).
    public class ListViewDragFeedbackSeparator : Adorner
    {
        private const double SEPARATOR_THICKNESS = 2;

        public ListViewDragFeedbackSeparator(ListView lview)
            : base(lview)
        {
            this.IsHitTestVisible = false;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            ListView     lview     = AdornedElement as ListView;
            // A negative index, or a row whose container has not been generated (for example one
            // scrolled away under virtualization), gives null and no line is drawn.
            ListViewItem lviewItem = (WPFCListView.MovingDstRow >= 0) ? lview.ItemContainerGenerator.ContainerFromIndex(WPFCListView.MovingDstRow) as ListViewItem : null;
            if (lviewItem != null)
            {
                double top = lviewItem.TranslatePoint(new Point(0, 0), lview).Y;
                drawingContext.DrawLine(new Pen(SystemColors.HighlightBrush, SEPARATOR_THICKNESS), new Point(0, top), new Point(lview.ActualWidth, top));
            }
        }
    }
}
