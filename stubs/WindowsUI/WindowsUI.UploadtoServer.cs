/*
 * Stands in for the host's WPF UI library (WindowsUI): the WindowsUI.UploadtoServer namespace. It
 * holds the upload windows and dialogs the binding keeps in GCHandle cells (plain classes), the
 * folder and uploading-item types and interfaces, and the progress and finish callbacks.
 */
namespace WindowsUI.UploadtoServer
{
    public interface IHostFolder
    {
    }

    public interface IUploadingItem
    {
    }

    public class ChangeFolderDlg
    {
    }

    public class ServerUploadUI
    {
    }

    public class HostFolder : IHostFolder
    {
    }

    public class UploadingItem : IUploadingItem
    {
    }

    public class UploadtoServerWindow
    {
    }

    public delegate void ProgressCallback(int percent);

    public delegate void FinishCallback(bool succeeded);
}
