using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Runtime.InteropServices;

using WPFC;
using ListView = System.Windows.Controls.ListView;
using static NativeMethods;

namespace WPFC
{
    /*
     * WPFCListView
     */
    public partial class WPFCListView
    {
        private const uint   LBN_SELCHANGE  = 1;
        private const ulong  MK_LBUTTON     = 0x0001;
        private const ulong  MK_RBUTTON     = 0x0002;
        private const ulong  MK_SHIFT       = 0x0004;
        private const ulong  MK_CONTROL     = 0x0008;
        private const ulong  MK_MBUTTON     = 0x0010;
        private const string DRAG_ICON_NAME = "DragIcon";

        public static unsafe void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //Only the list's own selection, not that of a selector inside its rows.
            if (e.OriginalSource == sender)
            {
                WPFCWindow window = WPFCHelper.GetWindow(sender) as WPFCWindow;
                if (window != null)
                {
                    window.DispatchMessage(win_messages.WM_COMMAND, (uint)(ushort)WPFCHelper.GetObjectID(sender) | (LBN_SELCHANGE << 16), WPFCHelper.GetObjectHwnd(sender), false, sender);
                }
            }
        }

        //The native list control of the list view taken in under that window handle.
        public static unsafe CWnd* GetCPPListViewPtr(HWND__* hwnd)
        {
            object  lview = WPFCHelper.GetHwndObject(hwnd);
            WPFCTag tag   = WPFCHelper.GetObjectTag(lview);

            return (lview is ListView && tag != null) ? tag.GetNativeControl() : null;
        }

        //Hands the mouse down to the native list control as its Win32 button message, at (x, y) in the
        //list's units (as WM_SIZE in OnSizeChanged); -1 takes the event's point.
        public static unsafe void NotifyXPALMouseDown(ListView lview, MouseButtonEventArgs e, int x, int y)
        {
            if (ClickOnColumnHeader(e))
            {
                return;
            }

            Point pt   = e.GetPosition(lview);
            ulong keys = (e.LeftButton == MouseButtonState.Pressed ? MK_LBUTTON : 0) | (e.RightButton == MouseButtonState.Pressed ? MK_RBUTTON : 0) |
                         (e.MiddleButton == MouseButtonState.Pressed ? MK_MBUTTON : 0) | ((Keyboard.Modifiers & ModifierKeys.Shift) != 0 ? MK_SHIFT : 0) |
                         ((Keyboard.Modifiers & ModifierKeys.Control) != 0 ? MK_CONTROL : 0);
            uint msg;
            switch (e.ChangedButton)
            {
                case MouseButton.Right:
                    msg = (e.ClickCount == 2) ? win_messages.WM_RBUTTONDBLCLK : win_messages.WM_RBUTTONDOWN;
                    break;
                case MouseButton.Middle:
                    msg = (e.ClickCount == 2) ? win_messages.WM_MBUTTONDBLCLK : win_messages.WM_MBUTTONDOWN;
                    break;
                default:
                    msg = (e.ClickCount == 2) ? win_messages.WM_LBUTTONDBLCLK : win_messages.WM_LBUTTONDOWN;
                    break;
            }

            long lparam = ((long)(ushort)(y != -1 ? y : (int)pt.Y) << 16) | (ushort)(x != -1 ? x : (int)pt.X);
            SendMessageW(WPFCHelper.GetObjectHwnd(lview), msg, keys, lparam);
        }

        public static ListViewItem GetListViewItem(object obj)
        {
            return WPFCHelper.FindVisualParent(obj as DependencyObject, typeof(ListViewItem)) as ListViewItem;
        }

        //The cursor the native list control gives for the state, else null (the list's default).
        internal static unsafe Cursor CurCursor(ListView lview, WPFCListCtrl.CURSOR4LISTVIEW type)
        {
            CWnd*    ctrl = GetCPPListViewPtr(WPFCHelper.GetObjectHwnd(lview));
            HICON__* icon = (ctrl != null) ? Module1.GetListCursorIcon((WPFCListCtrl*)ctrl, type) : null;
            if (icon != null)
            {
                return CursorInteropHelper.Create(new CursorHandle(icon));
            }

            return null;
        }

        //The drag icon of a row is the image its template names DRAG_ICON_NAME.
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsDragIcon(Image img)
        {
            return (img != null && img.Name == DRAG_ICON_NAME);
        }

        //Tells the native list control whether the row's drag icon was hit; OnMouseDown, later on the
        //same click, hands it the mouse down.
        public static unsafe void OnMouseLeftButtonDownImage(object sender, MouseButtonEventArgs e)
        {
            Image    img   = sender as Image;
            ListView lview = (img != null) ? WPFCHelper.FindVisualParent(img, typeof(ListView)) as ListView : null;
            CWnd*    ctrl  = (lview != null) ? GetCPPListViewPtr(WPFCHelper.GetObjectHwnd(lview)) : null;
            if (ctrl != null)
            {
                Module1.SetListHitDragIcon((WPFCListCtrl*)ctrl, IsDragIcon(img));
            }
        }

        //Readies a row being shown: its images get the image handlers.
        internal static unsafe void PrepareRow(WPFCListCtrl* listCtrl, int row)
        {
            ListView     lview     = Module1.GetWPFObject<ListView>((CWnd*)listCtrl);
            ListViewItem lviewItem = (lview != null && row >= 0) ? lview.ItemContainerGenerator.ContainerFromIndex(row) as ListViewItem : null;
            if (lviewItem != null)
            {
                AttachImageHandlers(lviewItem);
            }
        }

        private static void AttachImageHandlers(DependencyObject parent)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); ++i)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                Image img = child as Image;
                if (img != null)
                {
                    //Removed first: a row is prepared each time it scrolls into view.
                    img.MouseEnter                  -= OnMouseEnterImage;
                    img.MouseEnter                  += OnMouseEnterImage;
                    img.MouseLeave                  -= OnMouseLeaveImage;
                    img.MouseLeave                  += OnMouseLeaveImage;
                    img.PreviewMouseLeftButtonDown  -= OnPreviewMouseLeftButtonDownImage;
                    img.PreviewMouseLeftButtonDown  += OnPreviewMouseLeftButtonDownImage;
                    img.MouseLeftButtonDown         -= OnMouseLeftButtonDownImage;
                    img.MouseLeftButtonDown         += OnMouseLeftButtonDownImage;
                    img.MouseLeftButtonUp           -= OnMouseLeftButtonUpImage;
                    img.MouseLeftButtonUp           += OnMouseLeftButtonUpImage;
                }
                AttachImageHandlers(child);
            }
        }

        //The native list control's icon, which stays the native side's to free.
        private sealed class CursorHandle : SafeHandle
        {
            public unsafe CursorHandle(HICON__* icon)
                : base(IntPtr.Zero, false)
            {
                SetHandle((IntPtr)icon);
            }

            public override bool IsInvalid
            {
                get { return handle == IntPtr.Zero; }
            }

            protected override bool ReleaseHandle()
            {
                return true;
            }
        }
    }
}
