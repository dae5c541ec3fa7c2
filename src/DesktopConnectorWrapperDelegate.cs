/*
 * Factory that DesktopConnectorDrive calls for each wrapper it needs.
 */
namespace DesktopConnectorInterop
{
    public delegate DesktopConnectorApiWrapper DesktopConnectorWrapperDelegate();
}
