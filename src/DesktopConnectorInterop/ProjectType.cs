/*
 * Lists project kinds, with None as the default zero value.
 */
namespace DesktopConnectorInterop
{
    public enum ProjectType
    {
        None,
        ACC,
        BIM360
    }
}
