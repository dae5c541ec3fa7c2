/*
 * Base for drive-specific lookups of a local file's cloud ids and waypoint attributes. Each public
 * query gets a wrapper, resolves the path to a FileItem with offline lookup allowed, and hands
 * both to the subclass's abstract override. A path with no item, or an exception thrown during
 * that lookup, leaves the result empty. The wrapper comes from the injected delegate when one was
 * given; otherwise a new DesktopConnectorApiWrapper is built, which needs the Desktop Connector
 * running at that moment.
 */
using System;
using System.Diagnostics;
using Autodesk.DesktopConnector.API;
using CollaborationUtils;

namespace DesktopConnectorInterop
{
    public abstract class DesktopConnectorDrive
    {
        private Drive _drive;
        private DesktopConnectorWrapperDelegate _wrapperDelegate;

        public DesktopConnectorDrive()
            : base()
        {
        }

        /// <summary>
        /// DriveType is derived from the drive's data-source description; the tests expect an
        /// unknown description to give DriveType.Undefined.
        /// </summary>
        public DesktopConnectorDrive(Drive drive)
            : base()
        {
            _drive = drive;
            DriveType = ExtensionUtils.Desc2DriveType(drive.DataSourceType);
        }

        /// <summary>
        /// With only a delegate, DriveType keeps its default unless a subclass sets it through the
        /// protected setter.
        /// </summary>
        public DesktopConnectorDrive(DesktopConnectorWrapperDelegate wrapperDelegate)
            : base()
        {
            _wrapperDelegate = wrapperDelegate;
        }

        public DriveType DriveType { get; protected set; }

        public Drive Drive
        {
            get
            {
                // The drive is resolved once and then cached; if GetDrive finds nothing, _drive
                // stays null and the next access asks again.
                if (_drive == null)
                {
                    using (var wrapper = getDesktopConnectorWrapper())
                    {
                        _drive = wrapper.GetDrive(DriveType);
                    }
                }

                return _drive;
            }
        }

        protected DesktopConnectorApiWrapper getDesktopConnectorWrapper()
        {
            // The delegate runs once for each wrapper requested, so once per public query.
            return _wrapperDelegate != null ? _wrapperDelegate() : new DesktopConnectorApiWrapper();
        }

        protected FileItem GetFileItemByPath(DesktopConnectorApiWrapper wrapper, string filePath, bool allowOffline)
        {
            var item = wrapper.GetItem(filePath, allowOffline);
            return item != null ? new FileItem(item) : null;
        }

        protected void LogError(string message)
        {
            Trace.TraceError(message);
        }

        protected abstract string GetItemId(DesktopConnectorApiWrapper wrapper, FileItem fileItem);

        protected abstract string GetItemVersionId(DesktopConnectorApiWrapper wrapper, FileItem fileItem);

        protected abstract void AddWaypointFileAttribute(AdpWaypoint waypoint, DesktopConnectorApiWrapper wrapper, FileItem fileItem, string filePath);

        public string GetItemId(string filePath)
        {
            string value = string.Empty;
            WithFileItem(filePath, (wrapper, fileItem) => value = GetItemId(wrapper, fileItem));
            return value;
        }

        public string GetItemVersionId(string filePath)
        {
            string value = string.Empty;
            WithFileItem(filePath, (wrapper, fileItem) => value = GetItemVersionId(wrapper, fileItem));
            return value;
        }

        public void AddWaypointFileAttribute(AdpWaypoint waypoint, string filePath)
        {
            WithFileItem(filePath, (wrapper, fileItem) => AddWaypointFileAttribute(waypoint, wrapper, fileItem, filePath));
        }

        private void WithFileItem(string filePath, Action<DesktopConnectorApiWrapper, FileItem> action)
        {
            // The wrapper is created outside the try, so a DesktopConnectorException from its
            // constructor reaches the caller. Only failures in the lookup or the override are
            // traced and swallowed.
            using (DesktopConnectorApiWrapper wrapper = getDesktopConnectorWrapper())
            {
                try
                {
                    var fileItem = GetFileItemByPath(wrapper, filePath, true);
                    if (fileItem != null)
                    {
                        action(wrapper, fileItem);
                    }
                }
                catch (Exception ex)
                {
                    LogError(ex.Message);
                }
            }
        }
    }
}
