using System;

namespace WPFC
{
    /*
     * WPFCTag
     */
    //The Tag of a WPF object of a WPFC window: the native control it stands for (control id, window
    //handle and the control itself), or for an image where its bitmap comes from.
    public class WPFCTag
    {
        public enum BitmapImageType
        {
            NONE,
            OWNED_BY_CPP
        }

        private int                mObjectID;
        private unsafe HWND__*     mHwnd;
        private unsafe CWnd*       mNativeControl;
        private BitmapImageType    mImageType;
        private int                mImageID;

        public unsafe WPFCTag()
            : this(0, null)
        {
        }

        public unsafe WPFCTag(int objectID, CWnd* nativeControl)
        {
            this.mObjectID      = objectID;
            this.mHwnd          = (nativeControl != null) ? nativeControl->m_hWnd : null;
            this.mNativeControl = nativeControl;
            this.mImageType     = BitmapImageType.NONE;
            this.mImageID       = 0;
        }

        public int GetObjectID()
        {
            return mObjectID;
        }

        public unsafe HWND__* GetHwnd()
        {
            return mHwnd;
        }

        public unsafe CWnd* GetNativeControl()
        {
            return mNativeControl;
        }

        public void SetImageType(BitmapImageType imageType)
        {
            this.mImageType = imageType;
        }

        public BitmapImageType GetImageType()
        {
            return mImageType;
        }

        public void SetImageID(int imageID)
        {
            this.mImageID = imageID;
        }

        public int GetImageID()
        {
            return mImageID;
        }
    }
}
