/*
 * Static handlers for WPF text and password boxes. They report edits to the owning WPFCWindow as
 * WM_COMMAND notifications with EN_CHANGE or EN_MAXTEXT, forward focus as WM_SETFOCUS, and show a
 * Caps Lock indicator in password boxes. A static flag tracks IME composition: starting a
 * composition sets it, preview text input clears it, and text changes are not reported while it is
 * set. Paste handling cancels text that would exceed MaxLength and reports EN_MAXTEXT instead.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Markup;
using System.Windows.Media.Effects;
using System.Windows.Threading;

using WPFC;
using ListView = System.Windows.Controls.ListView;
using Grid = System.Windows.Controls.Grid;
using DragEventArgs = System.Windows.DragEventArgs;
using System.Runtime.InteropServices;
using static NativeMethods;

namespace WPFC
{
    /*
     * WPFCTextBox
     */
    public class WPFCTextBox : TextBox
    {
        /// <summary>
        /// Shared by all text boxes. It is true from a composition start until the next preview
        /// text input.
        /// </summary>
        static private bool mComposingIMEText = false;

        /// <summary>
        /// EN codes go in the high word of the WM_COMMAND wParam. For example, EN_CHANGE with
        /// control ID 12 gives 0x0300000C.
        /// </summary>
        private const uint   EN_CHANGE               = 0x0300;
        private const uint   EN_MAXTEXT              = 0x0501;
        private const int    CAPS_INDICATOR_IMAGE_ID = 17102;
        private const double CAPS_INDICATOR_WIDTH    = 16;

        public WPFCTextBox()
        {
        }

        public static unsafe void OnGotKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            TextBox tbox = (sender as TextBox);
            if (tbox != null)
            {
                SendMessageW(WPFCHelper.GetObjectHwnd(sender), win_messages.WM_SETFOCUS, 0UL, 0);

                // Text is selected only when focus arrives while Tab is held down.
                if (e.KeyboardDevice.IsKeyDown(Key.Tab))
                {
                    tbox.SelectAll();
                }
            }
        }

        public static unsafe void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tbox = (sender as TextBox);
            Debug.Assert(tbox != null);

            // Focus is recorded before dispatching. If handling the notification takes focus away
            // from the box, it is given back.
            bool isFocused = (Keyboard.FocusedElement == tbox);
            if (!mComposingIMEText)
            {
                (WPFCHelper.GetWindow(tbox) as WPFCWindow).DispatchMessage(win_messages.WM_COMMAND, (uint)(ushort)WPFCHelper.GetObjectID(tbox) | (EN_CHANGE << 16), WPFCHelper.GetObjectHwnd(tbox), false, sender);
            }

            if (isFocused && Keyboard.FocusedElement != tbox)
            {
                Keyboard.Focus(tbox);
            }
        }

        public static void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            mComposingIMEText = false;
        }

        public static void OnTextCompInputStart(object sender, TextCompositionEventArgs e)
        {
            mComposingIMEText = true;
        }

        public static unsafe void CheckPastedSize(object sender, DataObjectPastingEventArgs e)
        {
            var isText = e.SourceDataObject.GetDataPresent(DataFormats.Text, true);
            if (isText)
            {
                var textBox = sender as TextBox;
                string strPaste = e.SourceDataObject.GetData(DataFormats.Text) as string;
                if (textBox.MaxLength > 0)
                {
                    // Pasted text replaces the selection, so the net growth is the paste length
                    // minus the selected length. For example, MaxLength 10 with 8 characters, 2 of
                    // them selected, and a 5-character paste gives 8 + 3 = 11, so the paste is
                    // cancelled.
                    int remainder = strPaste.Length - textBox.SelectedText.Length;
                    if ((textBox.Text.Length + remainder) > textBox.MaxLength)
                    {
                        e.CancelCommand();
                        (WPFCHelper.GetWindow(textBox) as WPFCWindow).DispatchMessage(win_messages.WM_COMMAND, (uint)(ushort)WPFCHelper.GetObjectID(textBox) | (EN_MAXTEXT << 16), WPFCHelper.GetObjectHwnd(textBox), true, sender);
                    }
                }
            }
        }

        public static void OnSelectionChanged(object sender, RoutedEventArgs e)
        {
            if (sender is TextBox)
            {
                // Selection changes in text boxes are marked handled so they stop bubbling here.
                e.Handled = true;
            }
        }

        public static unsafe void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            Debug.Assert(sender as PasswordBox != null);

            (WPFCHelper.GetWindow(sender) as WPFCWindow).DispatchMessage(win_messages.WM_COMMAND, (uint)(ushort)WPFCHelper.GetObjectID(sender) | (EN_CHANGE << 16), WPFCHelper.GetObjectHwnd(sender), false, sender);
        }

        public static void OnPasswordGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            HandleCapsLockIfNeeded(sender, true);
        }

        public static void OnPasswordLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            HandleCapsLockIfNeeded(sender, false);
        }

        /// <summary>
        /// On focus with Caps Lock on, image 17102 is loaded through WPFCHelper and used as a
        /// right-aligned, uniformly stretched background brush, and the right padding grows by 16.
        /// Otherwise, if a background exists, those 16 units are taken back off the padding.
        /// </summary>
        protected static void HandleCapsLockIfNeeded(object sender, [MarshalAs(UnmanagedType.U1)] bool focus)
        {
            Debug.Assert(sender as PasswordBox != null);

            PasswordBox passbox = (sender as PasswordBox);

            WPFCTag passboxTag;
            ImageBrush capsLockImageBrush = null;

            if (System.Console.CapsLock && focus)
            {
                Image capsLockImageSource = new Image();
                passboxTag = (capsLockImageSource.Tag as WPFCTag);
                if (passboxTag == null)
                {
                    passboxTag = new WPFCTag();
                    capsLockImageSource.Tag = passboxTag;
                }
                passboxTag.SetImageType(WPFCTag.BitmapImageType.OWNED_BY_CPP);
                passboxTag.SetImageID(CAPS_INDICATOR_IMAGE_ID);


                WPFCHelper.SetImageObjectWithImage(capsLockImageSource);

                capsLockImageBrush                  = new ImageBrush(capsLockImageSource.Source);
                capsLockImageBrush.AlignmentX       = AlignmentX.Right;
                capsLockImageBrush.Stretch          = Stretch.Uniform;

                Thickness passPadding = passbox.Padding;
                passPadding.Right += CAPS_INDICATOR_WIDTH;
                passbox.Padding = passPadding;
            }
            else if (passbox.Background != null)
            {
                // Padding shrinks only when at least 16 remains, so it cannot go below zero.
                if (passbox.Padding.Right >= CAPS_INDICATOR_WIDTH)
                {
                    Thickness passPadding = passbox.Padding;
                    passPadding.Right -= CAPS_INDICATOR_WIDTH;
                    passbox.Padding = passPadding;
                }
            }

            if (capsLockImageBrush != null)
            {
                // A parent Grid tagged "PhantomGrid" is given the window brush as its background
                // while the indicator shows.
                Grid sibling = (WPFCHelper.FindVisualParent(passbox, typeof(Grid)) as Grid);
                if ((sibling != null) && Equals(sibling.Tag, "PhantomGrid"))
                {
                    sibling.Background = SystemColors.WindowBrush;
                }

                passbox.Background = capsLockImageBrush;
            }
            else 
            {
                // Without an indicator the background returns to the window brush. This branch
                // also runs on focus when Caps Lock is off.
                passbox.Background = SystemColors.WindowBrush;
            }

        }
    }
}
