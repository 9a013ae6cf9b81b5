using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using System.Runtime.InteropServices;

using WPFC;
using static NativeMethods;

namespace WPFC
{
    /*
     * WPFCHelper
     */
    //Maps the WPF objects of the WPFC windows to their native side: an object's WPFCTag holds its
    //control id, window handle and native control, and the registry below finds the object of a
    //window handle (a control taken in by WPFCWindow.AddControl, or the host window of a WPFCHwndHost).
    public static class WPFCHelper
    {
        private static readonly Dictionary<IntPtr, object> sHwndObjects = new Dictionary<IntPtr, object>();

        private const uint IMAGE_BITMAP        = 0;
        private const uint LR_CREATEDIBSECTION = 0x2000;

        public static int GetObjectID(object obj)
        {
            WPFCTag tag = GetObjectTag(obj);
            return (tag != null) ? tag.GetObjectID() : 0;
        }

        public static unsafe HWND__* GetObjectHwnd(object obj)
        {
            WPFCTag tag = GetObjectTag(obj);
            return (tag != null) ? tag.GetHwnd() : null;
        }

        public static Window GetWindow(object obj)
        {
            DependencyObject dobj = obj as DependencyObject;
            return (dobj != null) ? Window.GetWindow(dobj) : null;
        }

        //The nearest of the object itself and its ancestors that is of the type, or null.
        public static DependencyObject FindVisualParent(DependencyObject child, Type type)
        {
            DependencyObject current = child;
            while (current != null && !type.IsInstanceOfType(current))
            {
                current = (current is Visual || current is Visual3D) ? VisualTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current);
            }

            return current;
        }

        //Gives the image the bitmap its WPFCTag names: for OWNED_BY_CPP, the bitmap resource of that id
        //in the native half of this image.
        public static void SetImageObjectWithImage(Image image)
        {
            WPFCTag tag = GetObjectTag(image);
            if (tag != null && tag.GetImageType() == WPFCTag.BitmapImageType.OWNED_BY_CPP)
            {
                IntPtr hbitmap = LoadImageW(Marshal.GetHINSTANCE(typeof(WPFCHelper).Module), (IntPtr)tag.GetImageID(), IMAGE_BITMAP, 0, 0, LR_CREATEDIBSECTION);
                if (hbitmap != IntPtr.Zero)
                {
                    try
                    {
                        image.Source = Imaging.CreateBitmapSourceFromHBitmap(hbitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    }
                    finally
                    {
                        DeleteObject(hbitmap);
                    }
                }
            }
        }

        internal static WPFCTag GetObjectTag(object obj)
        {
            FrameworkElement element = obj as FrameworkElement;
            return (element != null) ? element.Tag as WPFCTag : null;
        }

        //The native window the object's window belongs to: the owner of that WPF window.
        internal static unsafe HWND__* GetOwnerHwnd(object obj)
        {
            Window window = GetWindow(obj);
            return (window != null) ? (HWND__*)new WindowInteropHelper(window).Owner : null;
        }

        internal static unsafe void SetHwndObject(HWND__* hwnd, object obj)
        {
            if (hwnd != null)
            {
                sHwndObjects[(IntPtr)hwnd] = obj;
            }
        }

        internal static unsafe void RemoveHwndObject(HWND__* hwnd)
        {
            sHwndObjects.Remove((IntPtr)hwnd);
        }

        internal static unsafe object GetHwndObject(HWND__* hwnd)
        {
            object obj;
            return sHwndObjects.TryGetValue((IntPtr)hwnd, out obj) ? obj : null;
        }
    }
}
