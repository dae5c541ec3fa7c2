/*
 * Lists command identifiers whose Description strings hold the command names;
 * ExtensionUtils.GetDescription reads them, so Open yields "Platform.Open".
 */
using System.ComponentModel;

namespace DesktopConnectorInterop
{
    public enum CommandId
    {
        [Description("Platform.Delete")]
        Delete = 0,

        [Description("Platform.Open")]
        Open,

        [Description("Platform.Sync")]
        Synchronize,

        [Description("Platform.Download")]
        Download,

        [Description("Platform.ClearCache")]
        ClearCache,

        [Description("Platform.NewFolder")]
        NewFolder
    }
}
