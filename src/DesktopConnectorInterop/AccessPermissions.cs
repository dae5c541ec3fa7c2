/*
 * Defines permission bits, one bit per value, that are combined with bitwise OR; for example, View
 * | Edit is 1 + 32 = 33.
 */
namespace DesktopConnectorInterop
{
    public enum AccessPermissions
    {
        None = 0,
        View = 1 << 0,
        Create = 1 << 1,
        Delete = 1 << 2,
        Rename = 1 << 3,
        Move = 1 << 4,
        Edit = 1 << 5,
        Publish = 1 << 6,
        Download = 1 << 7,
        Collaborate = 1 << 8,
        Control = 1 << 9,
        AdminAccess = 1 << 10,
        /// <summary>
        /// All adds up to 575 and leaves out Publish, Download, Collaborate and AdminAccess.
        /// </summary>
        All = View | Create | Delete | Rename | Move | Edit | Control
    }
}
