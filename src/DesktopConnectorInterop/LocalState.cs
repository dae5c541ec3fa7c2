/*
 * Lists local file states, numbered implicitly from eNew at 0 to eNonNewFolder at 8.
 */
namespace DesktopConnectorInterop
{
    public enum LocalState
    {
        eNew,
        eStale,
        eModified,
        eCached,
        eNotCached,
        eError,
        eConflict,
        eNotApplicable,
        eNonNewFolder
    }
}
