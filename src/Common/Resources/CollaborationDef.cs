/*
 * Declares enums that name waypoints, log severity levels and waypoint attribute keys. DocsDrive
 * passes WaypointAttributes.ProjectId as the key when it adds a project id to a waypoint.
 */
namespace CollaborationUtils
{
    public enum WaypointNames
    {
        CloudCollabSystemVariables,
        LockFile,
        UnlockFile,
        CreateSheetSet,
        OpenSheetSet,
        AutoCadLockSheetSet,
        LockSheetSet
    }

    /// <summary>
    /// The implicit values run from Verbose at 0 to Fatal at 5, in order of rising severity.
    /// </summary>
    public enum LogType
    {
        Verbose,
        Debug,
        Information,
        Warning,
        Error,
        Fatal
    }

    public enum WaypointAttributes
    {
        SyncLockOption,
        UnlockModifiedOption,
        ProjectId,
        GetLockStatus,
        LockStatus,
        CanLock,
        CantLockReason,
        LockSuccess,
        ReadOnly,
        UnlockSuccess,
        IsCloud,
        DCItemId,
    }
}
