/*
 * Stands in for the host's WPF UI library (WindowsUI): the smaller window namespaces
 * (SecurityAccess, LicenseStatus, LicenseAgreement, DocumentWorkspace, ManageLayouts). Each holds
 * only the UI classes the binding keeps in GCHandle cells, as plain classes with no members.
 */
namespace WindowsUI.SecurityAccess
{
    public class ManageSecurityWindow
    {
    }
}

namespace WindowsUI.LicenseStatus
{
    public class LicenseEntryUpgradeWindow
    {
    }

    public class LicenseEntryWindow
    {
    }

    public class LicenseStatusWindow
    {
    }
}

namespace WindowsUI.LicenseAgreement
{
    public class LicenseAgreementWindow
    {
    }
}

namespace WindowsUI.DocumentWorkspace
{
    public class ObjectsPaneWindow
    {
    }
}

namespace WindowsUI.ManageLayouts
{
    public class ManageLayouts
    {
    }
}
