/*
 * Adapts the connector drive to read the server-side identifiers of files through the connector
 * API. Each public lookup by path opens a wrapper and resolves the path to a FileItem. It then
 * hands both to a protected overload that reads one named property for that item, such as
 * ForgeProjectId, ForgeParentId or ForgeHubId. The lookups catch exceptions, logging some of them,
 * and return an empty string, or null for GetFileItemById, so callers see a failure only as a
 * missing value. Property definitions are cached in _propertyDefs after the first fetch that
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesktopConnector.API;
using CollaborationUtils;

namespace DesktopConnectorInterop
{
    public class DocsDrive : DesktopConnectorDrive
    {
        private List<PropertyDefinition> _propertyDefs;

        public DocsDrive()
            : base()
        {
            DriveType = DriveType.BIMDocs;
        }

        /// <summary>
        /// Does not assign DriveType, unlike the other two constructors.
        /// </summary>
        public DocsDrive(Drive drive)
            : base(drive)
        {

        }

        public DocsDrive(DesktopConnectorWrapperDelegate wrapperDelegate)
            : base(wrapperDelegate)
        {
            DriveType = DriveType.BIMDocs;
        }

        /// <summary>
        /// Fetches lazily with a short-lived wrapper. If the fetch throws, the field stays null,
        /// this call returns null and the next access tries again.
        /// </summary>
        protected List<PropertyDefinition> PropertyDefinitions
        {
            get
            {
                if (_propertyDefs == null)
                {
                    using (var wrapper = new DesktopConnectorApiWrapper())
                    {
                        try
                        {
                            _propertyDefs = wrapper.GetPropertyDefinitions(DriveType);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                return _propertyDefs;
            }
        }
        
        /// <summary>
        /// Adds the project id under the ProjectId key. An item that is not on the server, or a
        /// lookup that fails, adds an empty string.
        /// </summary>
        protected override void AddWaypointFileAttribute(AdpWaypoint waypoint, DesktopConnectorApiWrapper wrapper, FileItem fileItem, string filePath)
        {
            waypoint.addAttribute<string>(WaypointAttributes.ProjectId, GetProjectId(wrapper, fileItem));
        }

        /// <summary>
        /// Reads the ForgeProjectId property for only this item and casts its value to string. An
        /// item that is not on the server returns empty without any call. Any exception, including
        /// a failed cast of a non-string value, also gives empty, while a null property value comes
        /// back as null.
        /// </summary>
        protected virtual string GetProjectId(DesktopConnectorApiWrapper wrapper, FileItem fileItem)
        {
            try
            {
                if (fileItem.IsOnServer)
                {
                    var propertyValue = wrapper.GetProperties(new ItemId[] { fileItem.Item.Id }, new string[] { "ForgeProjectId" }, false).FirstOrDefault();
                    return propertyValue != null ? (string)propertyValue.Value : string.Empty;
                }
            }
            catch (Exception)
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Resolves the path to an item and passes it to the protected overload. A path that does
        /// not resolve gives empty; an exception is logged by its message and also gives empty.
        /// </summary>
        public string GetProjectId(string filePath)
        {
            using (DesktopConnectorApiWrapper wrapper = getDesktopConnectorWrapper())
            {
                string value = string.Empty;

                try
                {
                    var fileItem = GetFileItemByPath(wrapper, filePath, true);
                    if (fileItem != null)
                    {
                        value = GetProjectId(wrapper, fileItem);
                    }
                }
                catch (Exception ex)
                {
                    LogError(ex.Message);
                }

                return value;
            }
        }

        /// <summary>
        /// Overrides the base lookup with the same pattern, reading ForgeItemId.
        /// </summary>
        protected override string GetItemId(DesktopConnectorApiWrapper wrapper, FileItem fileItem)
        {
            try
            {
                if (fileItem.IsOnServer)
                {
                    var propertyValue = wrapper.GetProperties(new ItemId[] { fileItem.Item.Id }, new string[] { "ForgeItemId" }, false).FirstOrDefault();
                    return propertyValue != null ? (string)propertyValue.Value : string.Empty;
                }
            }
            catch (Exception)
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Uses the same pattern as GetProjectId, reading ForgeParentId; it is virtual, so a
        /// subclass can supply the parent id differently.
        /// </summary>
        protected virtual string GetParentId(DesktopConnectorApiWrapper wrapper, FileItem fileItem)
        {
            try
            {
                if (fileItem.IsOnServer)
                {
                    var propertyValue = wrapper.GetProperties(new ItemId[] { fileItem.Item.Id }, new string[] { "ForgeParentId" }, false).FirstOrDefault();
                    return propertyValue != null ? (string)propertyValue.Value : string.Empty;
                }
            }
            catch (Exception)
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Mirrors GetProjectId(string) and returns the parent id or empty.
        /// </summary>
        public string GetParentId(string filePath)
        {
            using (DesktopConnectorApiWrapper wrapper = getDesktopConnectorWrapper())
            {
                string value = string.Empty;

                try
                {
                    var fileItem = GetFileItemByPath(wrapper, filePath, true);
                    if (fileItem != null)
                    {
                        value = GetParentId(wrapper, fileItem);
                    }
                }
                catch (Exception ex)
                {
                    LogError(ex.Message);
                }
                return value;
            }
        }

        /// <summary>
        /// Reads ForgeVersionId the same way; it gives empty when the item is not on the server or
        /// the call fails.
        /// </summary>
        protected override string GetItemVersionId(DesktopConnectorApiWrapper wrapper, FileItem fileItem)
        {
            try
            {
                if (fileItem.IsOnServer)
                {
                    var propertyValue = wrapper.GetProperties(new ItemId[] { fileItem.Item.Id }, new string[] { "ForgeVersionId" }, false).FirstOrDefault();
                    return propertyValue != null ? (string)propertyValue.Value : string.Empty;
                }
            }
            catch (Exception)
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads ForgeHubId with the same pattern and the same empty-string fallbacks.
        /// </summary>
        protected virtual string GetHubId(DesktopConnectorApiWrapper wrapper, FileItem fileItem)
        {
            try
            {
                if (fileItem.IsOnServer)
                {
                    var propertyValue = wrapper.GetProperties(new ItemId[] { fileItem.Item.Id }, new string[] { "ForgeHubId" }, false).FirstOrDefault();
                    return propertyValue != null ? (string)propertyValue.Value : string.Empty;
                }
            }
            catch (Exception)
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Mirrors the other path lookups; the hub id it returns can feed GetFileItemById together
        /// with the project id and item id.
        /// </summary>
        public string GetHubId(string filePath)
        {
            using (DesktopConnectorApiWrapper wrapper = getDesktopConnectorWrapper())
            {
                string value = string.Empty;
                try
                {
                    var fileItem = GetFileItemByPath(wrapper, filePath, true);
                    if (fileItem != null)
                    {
                        value = GetHubId(wrapper, fileItem);
                    }
                }
                catch (Exception ex)
                {
                    LogError(ex.Message);
                }

                return value;
            }
        }
        
        /// <summary>
        /// Builds a ForgeId from the three ids, asks the connector for matching items on this drive
        /// and keeps only the first result. It returns a FileItem only when that result reports
        /// Success and has an item. Otherwise, or after a logged exception, it returns null.
        /// allowOffline is passed straight through to GetItemsByForgeId.
        /// </summary>
        public FileItem GetFileItemById(string hubId, string projectId, string itemId, bool allowOffline = true)
        {
            using (var wrapper = new DesktopConnectorApiWrapper())
            {
                try
                {
                    var forgeId = new ForgeId(hubId, projectId, itemId);
                    var forgeIdToItemResult = wrapper.GetItemsByForgeId(Drive.Id, new ForgeId[] { forgeId }, allowOffline).FirstOrDefault();

                    if (forgeIdToItemResult != null && forgeIdToItemResult.Result == Result.Success && forgeIdToItemResult.Item != null)
                    {
                        return new FileItem(forgeIdToItemResult.Item);
                    }
                }
                catch (Exception ex)
                {
                    LogError(ex.Message);
                }
            }

            return null;
        }
    }
}
