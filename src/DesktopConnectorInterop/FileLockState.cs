/*
 * Lists the lock states a file can report, with implicit values 0 to 4.
 */
namespace DesktopConnectorInterop
{
    public enum FileLockState
    {
        LockingNotSupported,
        Unknown,
        NotLocked,
        LockedByMe,
        LockedByOther
    }
}
