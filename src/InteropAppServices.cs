/*
 * Answers app-level questions from the managed UI and keeps the native CAppServices pointer it was
 * given. IsClosingDialog returns true while WPFCWindow.nClosingCount is above zero, for example 1
 * while one window closes, and false at 0 or below.
 */
using System.Runtime.InteropServices;
using ClientUI_ButtonBar;
using WindowsUI;
using WPFC;

/// <summary> InteropAppServices - managed class used at the app level
/// </summary>
internal class InteropAppServices : AppServices
{
    unsafe CAppServices* m_pAppServices;

    public unsafe InteropAppServices(CAppServices* pAppServices)
    {
        m_pAppServices = pAppServices;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool IsClosingDialog()
    {
        bool bRet = false;
        if(WPFC.WPFCWindow.nClosingCount > 0)
        {
            bRet = true;
        }			
        return bRet;
    }
};
