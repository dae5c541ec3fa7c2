/*
 * Lists drive kinds with Description strings; ExtensionUtils.Desc2DriveType maps a string back to
 * its value and returns Undefined when no description matches.
 */
using System.ComponentModel;

namespace DesktopConnectorInterop
{
    public enum DriveType
    {
        [Description("Undefined")]
        Undefined = 0,
        [Description("Autodesk.DataSourceType.BIMDocs")]
        BIMDocs = 1,
        [Description("Autodesk.DataSourceType.BIMTeam")]
        BIMTeam = 2,
        [Description("Autodesk.DataSourceType.Drive")]
        Drive = 3,
        [Description("Autodesk.DataSourceType.Fusion")]
        Fusion = 4
    }
}
