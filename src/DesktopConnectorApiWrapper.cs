/*
 * Wraps the Desktop Connector service that is running when the wrapper is built, and throws
 * DesktopConnectorException with DesktopConnectorNotRunningError when none is running. Each method
 * forwards an item, property or Forge-id lookup to that service. DesktopConnectorDrive makes one
 * wrapper per operation inside a using block. Dispose only drops the reference to the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesktopConnector.API;
using CollaborationUtils;

namespace DesktopConnectorInterop
{
    public class DesktopConnectorApiWrapper : IDisposable
    {
        private DesktopConnectorService _desktopConnector;

        public DesktopConnectorApiWrapper()
        {
            _desktopConnector = DesktopConnectorService.Running;
            if (_desktopConnector == null)
            {
                throw new DesktopConnectorException(ReturnCode.DesktopConnectorNotRunningError);
            }
        }

        public Drive GetDrive(DriveType driveType)
        {
            // A drive is found by comparing its DataSourceType string with the description of
            // driveType, and the first match wins. When no drive matches, this returns null, and
            // GetPropertyDefinitions passes that null on.
            return _desktopConnector.Drives.FirstOrDefault(d => d.DataSourceType == driveType.GetDescription());
        }

        public Item GetItem(string workspacePath, bool allowOffline)
        {
            return _desktopConnector.GetItem(workspacePath, allowOffline);
        }

        public List<PropertyDefinition> GetPropertyDefinitions(DriveType driveType)
        {
            var drive = GetDrive(driveType);
            return drive != null ? drive.PropertyDefinitions : null;
        }

        public List<PropertyValue> GetProperties(ItemId[] itemIds, string[] propertyNames, bool refresh)
        {
            return _desktopConnector.GetProperties(itemIds, propertyNames, refresh);
        }

        public List<ForgeIdToItemResult> GetItemsByForgeId(string driveId, ForgeId[] forgeIds, bool allowOffline)
        {
            return _desktopConnector.GetItemsByForgeId(driveId, forgeIds, allowOffline);
        }

        public void Dispose()
        {
            _desktopConnector = null;
        }
    }
}
