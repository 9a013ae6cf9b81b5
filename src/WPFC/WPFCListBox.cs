/*
 * Turns WPF list box selection and double-click events into native-style WM_COMMAND notifications
 * dispatched through the owning WPFCWindow. Each static handler reads the sender's object ID and
 * native handle from WPFCHelper. It puts the ID, cut to 16 bits, in the low word and the LBN code
 * in the high word.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

using WPFC;
using ListView = System.Windows.Controls.ListView;
using Grid = System.Windows.Controls.Grid;
using DragEventArgs = System.Windows.DragEventArgs;
using Environment = System.Environment;

namespace WPFC
{
    /*
     * WPFCListBox
     */
    public class WPFCListBox : ListBox
    {
        /// <summary>
        /// LBN notification codes, shifted into the high word of wParam.
        /// </summary>
        private const uint LBN_SELCHANGE = 1;
        private const uint LBN_DBLCLK    = 2;

        public WPFCListBox()
        {
        }

        /// <summary>
        /// For example, object ID 1005 gives 1005 | (1 &lt;&lt; 16) = 66541. The cast to ushort
        /// drops any ID bits above 16.
        /// </summary>
        public static unsafe void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Debug.Assert(sender.GetType() == typeof(ListBox));

            int              objID = WPFCHelper.GetObjectID(sender);
            HWND__*          wnd = null;

            wnd = WPFCHelper.GetObjectHwnd(sender);

            (WPFCHelper.GetWindow(sender) as WPFCWindow).DispatchMessage(win_messages.WM_COMMAND, (uint)(ushort)objID | (LBN_SELCHANGE << 16), wnd, false, sender);
        }

        /// <summary>
        /// Same packing with LBN_DBLCLK, so ID 7 gives 0x00020007.
        /// </summary>
        public static unsafe void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Debug.Assert((sender as System.Windows.Controls.ListBox) != null);
            uint    objID  = (uint)WPFCHelper.GetObjectID(sender);
            HWND__* wnd    = WPFCHelper.GetObjectHwnd(sender);

            (WPFCHelper.GetWindow(sender) as WPFCWindow).DispatchMessage(win_messages.WM_COMMAND, (uint)(ushort)objID | (LBN_DBLCLK << 16), wnd, false, sender);
        }

        /// <summary>
        /// Strings are returned as they are and a Label yields its Content cast to string, which
        /// throws if the content is another type. Anything else falls back to ToString. A null obj
        /// throws on GetType.
        /// </summary>
        private static string GetObjectText(object obj)
        {
            if (obj.GetType() == typeof(string))
                return obj as string;
            if (obj.GetType() == typeof(Label))
                return (string)(obj as Label).Content;
                
            return obj.ToString();
        }

    }

}
