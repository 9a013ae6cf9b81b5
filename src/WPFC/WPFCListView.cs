/*
 * Static handlers attached to WPF ListView instances that keep a native list control wrapper in
 * step with mouse, focus, size and scroll events, plus state for moving rows by drag. The mouse
 * handlers hit-test the list to tell clicks on check boxes, drag icons and empty space apart. They
 * adjust keyboard focus, the cursor and a drag separator adorner, and report presses through
 * NotifyXPALMouseDown. Size and scroll changes reach the native side as WM_SIZE and per-row
 * PrepareRow calls on the pointer from GetCPPListViewPtr. MovingSrcRow, MovingDstRow and the
 * separator are static, so all list views share them.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

using WPFC;
using ListView = System.Windows.Controls.ListView;
using Grid = System.Windows.Controls.Grid;
using DragEventArgs = System.Windows.DragEventArgs;
using System.Runtime.InteropServices;
using Environment = System.Environment;
using static NativeMethods;

namespace WPFC
{
    /*
     * WPFCListView
     */
    public partial class WPFCListView : ListView
    {
        /// <summary>
        /// The one drag separator adorner, shared by all list views, or null when none is shown.
        /// Create adds one only when none exists, and Remove takes it out and sets this back to
        /// null.
        /// </summary>
        static private ListViewDragFeedbackSeparator visualFeedBackOnDrag = null;

        /// <summary>
        /// Resets the shared drag rows to -1 (no move in progress), so creating any list view also
        /// clears a move started in another.
        /// </summary>
        public WPFCListView()
        {
            MovingSrcRow = -1;
            MovingDstRow = -1;
        }

        public static void OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            HitTestResult hitRes;
            ListView lview = sender as ListView;

            Point pt = e.GetPosition(lview);
            hitRes = VisualTreeHelper.HitTest(lview, pt);
            // The hit counts as background when nothing is hit, or when the hit is the
            // ScrollViewer or an Image. In that case a focused TextBox loses focus to the list and
            // the press is marked handled so it goes no further.
            if (hitRes==null || hitRes.VisualHit is ScrollViewer || hitRes.VisualHit is System.Windows.Controls.Image)
            {
                if (Keyboard.FocusedElement is TextBox)
                {
                    Keyboard.Focus(lview);
                 
                    e.Handled = true;
                }
            }
        }

        public static unsafe void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            ListView lview = sender as ListView;
            WPFCWindow window;
            HitTestResult res;

            Point pt = e.GetPosition(lview);
            res = VisualTreeHelper.HitTest(lview, pt);
            // Clicks inside a CheckBox skip the TextBox check, the mouse-down notification and the
            // focus change below, leaving the check box to handle them.
            bool isClickOnCheckBox = (res != null) && (WPFCHelper.FindVisualParent(res.VisualHit, typeof(CheckBox)) != null);
            if (!isClickOnCheckBox)
            {
                window = WPFCHelper.GetWindow(lview) as WPFCWindow;
                // While a TextBox holds the window's focus and no next focus object is set, a
                // click outside a check box is ignored entirely.
                if (window != null && window.GetFocusedObject() != null && window.GetFocusedObject() is TextBox && window.NextFocusObject == null)
                {
                    return;
                }
            }

            if (lview != null)
                GetCPPListViewPtr(WPFCHelper.GetObjectHwnd(lview));

            if (!isClickOnCheckBox)
            {
                // The press is reported with -1, -1 only when the hit test found something and no
                // row move is in progress.
                if (res != null && MovingSrcRow == -1)
                    NotifyXPALMouseDown(lview, e, -1, -1);

                // Focus moves to this list unless the focused element already lies inside it.
                if (Keyboard.FocusedElement != null && WPFCHelper.FindVisualParent(Keyboard.FocusedElement as DependencyObject, typeof(ListView)) != lview)
                {
                    Keyboard.Focus(lview);
                }
            }
        }

        public static void OnMouseLeave(object sender, MouseEventArgs e)
        {
            Debug.Assert(sender.GetType() == typeof(ListView));

            // This applies only while the left button is held in a list that is not single-select.
            // If more than one item is selected and the pointer is over no ListViewItem, the drag
            // separator is removed.
            if (e.LeftButton == MouseButtonState.Pressed &&
               ((sender as ListView).SelectionMode != System.Windows.Controls.SelectionMode.Single))
            {
                ListView lview = sender as ListView;

                if (lview.SelectedItems.Count > 1)
                {
                    Point pt = e.GetPosition(lview);
                    HitTestResult hitRes = VisualTreeHelper.HitTest(lview, pt);
            
                    ListViewItem lviewItem = (hitRes != null ? GetListViewItem(hitRes.VisualHit) : null);
                    if (lviewItem == null)
                        RemoveDragFeedbackSeparator(lview);

                }
            }
        }

        public static void OnMouseEnterImage(object sender, MouseEventArgs e)
        {
            Image img = sender as Image;
            if (img!=null)
            {
                ListView lview = WPFCHelper.FindVisualParent(img, typeof(ListView)) as ListView;

                // The drag-hover cursor appears only for images inside a list that IsDragIcon
                // accepts.
                if (lview != null && IsDragIcon(img))
                    lview.Cursor = CurCursor(lview, WPFCListCtrl.CURSOR4LISTVIEW.DRAG_MOUSEHOV);
            }
        }

        public static void OnMouseLeaveImage(object sender, MouseEventArgs e)
        {
            Image img = sender as Image;
            if (img != null)
            {
                ListView lview = WPFCHelper.FindVisualParent(img, typeof(ListView)) as ListView;
                if (lview != null)
                {
                    // The cursor is reset unless a row move is in progress with the left button
                    // still down, so the drag cursor stays while the pointer leaves the icon
                    // mid-drag.
                    if (e.LeftButton != MouseButtonState.Pressed || MovingSrcRow == -1)
                    {
                        lview.Cursor = CurCursor(lview, WPFCListCtrl.CURSOR4LISTVIEW.DEFAULT);
                    }
                }
            }
        }

        public static void OnPreviewMouseLeftButtonDownImage(object sender, MouseButtonEventArgs e)
        {
            if (sender is System.Windows.Controls.Image)
            {
                var lviewItem = GetListViewItem(e.OriginalSource);
                if (lviewItem != null)
                {
                    var lview = WPFCHelper.FindVisualParent(lviewItem, typeof(ListView)) as ListView;
                    // In an Extended list with several rows selected, the press is passed to
                    // OnMouseLeftButtonDownImage and marked handled. The bubbling press then
                    // arrives already handled, so the item's own selection handling does not run.
                    if (lview.SelectionMode == System.Windows.Controls.SelectionMode.Extended &&
                        lview.SelectedItems.Count > 1)
                    {
                        OnMouseLeftButtonDownImage(sender, e);
                        e.Handled = true;
                    }
                }
            }
        }

        public static void OnMouseLeftButtonUpImage(object sender, MouseButtonEventArgs e)
        {
            Image img = sender as Image;
            if (img != null)
            {
                ListView lview = WPFCHelper.FindVisualParent(img, typeof(ListView)) as ListView;

                if (lview != null)
                    lview.Cursor = CurCursor(lview, WPFCListCtrl.CURSOR4LISTVIEW.DEFAULT);
            }
        }

        public static void EnableSelectionChangedEvent(ListView lview, [MarshalAs(UnmanagedType.U1)] bool enable)
        {
            // Removing a freshly built delegate still works, because delegate removal compares
            // target and method rather than the instance. This handler is static.
            System.Windows.Controls.SelectionChangedEventHandler changeHandler = new System.Windows.Controls.SelectionChangedEventHandler(WPFCListView.OnSelectionChanged);

            if (enable)
                lview.SelectionChanged += changeHandler;
            else
                lview.SelectionChanged -= changeHandler;
        }

        public static unsafe void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            ListView lview = sender as System.Windows.Controls.ListView;
            if (lview!=null)
            {
                CWnd* ctrl = GetCPPListViewPtr(WPFCHelper.GetObjectHwnd(lview));
                if (ctrl != null)
                {
                    var size   = e.NewSize;
                    // WM_SIZE lParam holds the height in the high word and the width in the low
                    // word, each truncated to 16 bits. For example, 300.7 × 120.2 gives (120 <<
                    // 16) | 300 = 7864620.
                    long lparam = (((long)(ushort)(ulong)size.Height << 16) | (ushort)(ulong)size.Width);
                    SendMessageW(WPFCHelper.GetObjectHwnd(sender), win_messages.WM_SIZE, 0UL, lparam);
                }
            }
        }

        public static unsafe void OnScrollChanged(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.ListView lview = sender as System.Windows.Controls.ListView;
            Debug.Assert(lview != null);

            System.Windows.Controls.ScrollChangedEventArgs args = e as System.Windows.Controls.ScrollChangedEventArgs;
            if (args != null)
            {

                // Offsets are used as row numbers. For example, VerticalOffset 10 and
                // ViewportHeight 5 call PrepareRow for rows 10 through 15 inclusive.
                int topRow    = (int)args.VerticalOffset;
                int rowsCount = topRow + (int)args.ViewportHeight;
                

                if (lview != null)
                {
                    CWnd* wlview = GetCPPListViewPtr(WPFCHelper.GetObjectHwnd(lview));
                    if (wlview != null)
                    {
                        for (int row = topRow; row <= rowsCount; row++)
                        {
                            PrepareRow((WPFCListCtrl*)wlview, row);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Source row of the row move in progress, or -1 when none. It is static, so one value
        /// serves all list views.
        /// </summary>
        public static int MovingSrcRow
        {
            get;
            set;
        }

        /// <summary>
        /// Destination row of the row move, or -1 when none.
        /// </summary>
        public static int MovingDstRow
        {
            get;
            set;
        }

        /// <summary>
        /// Linear search by header text that returns the first match, or -1 if none matches. A null
        /// Header throws.
        /// </summary>
        private static int GetColumnIndex(GridView gview, string columnName)
        {
            for (int i = 0; i < gview.Columns.Count; ++i)
            {
                if (gview.Columns[i].Header.ToString()==columnName)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Walks up the visual tree from the clicked element. It returns true only when it reaches
        /// a ListView before any ListViewItem or GridViewColumnHeader. Types are compared exactly,
        /// so derived types do not stop the walk.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private static bool ClickOnEmptySpace(MouseButtonEventArgs e)
        {
            object visualHit = e.OriginalSource;
            bool found = false;

            while (visualHit.GetType() != typeof(ListView))
            {
                if (visualHit.GetType() == typeof(ListViewItem))
                {
                    found = false;
                    break;
                }

                if (visualHit.GetType() == typeof(GridViewColumnHeader))
                {
                    found = false;
                    break;
                }

                visualHit = VisualTreeHelper.GetParent(visualHit as DependencyObject);
                // Running out of parents without finding a ListView leaves found false.
                if (visualHit == null)
                    break;
            }

            if (visualHit != null && visualHit.GetType() == typeof(ListView) )
                found = true;


            return found;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private static bool ClickOnColumnHeader(MouseButtonEventArgs e)
        {
            // True when the original source lies inside a column header. A source that is not a
            // DependencyObject is passed on as null.
            return (WPFCHelper.FindVisualParent(e.OriginalSource as DependencyObject, typeof(GridViewColumnHeader)) != null);
        }

        private static void CreateDragFeedbackSeparator(ListView lview)
        {
            if (visualFeedBackOnDrag==null)
            {
                // The adorner layer comes from the list passed in, and the separator is added to
                // that layer.
                AdornerLayer currLayer = AdornerLayer.GetAdornerLayer(lview);

                visualFeedBackOnDrag = new ListViewDragFeedbackSeparator(lview);
                currLayer.Add(visualFeedBackOnDrag);
            }
        }


        private static void RemoveDragFeedbackSeparator(ListView lview)
        {
            if (visualFeedBackOnDrag != null)
            {
                AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(lview);
                adornerLayer.Remove(visualFeedBackOnDrag);
                visualFeedBackOnDrag = null;
            }
        }
    }
}
