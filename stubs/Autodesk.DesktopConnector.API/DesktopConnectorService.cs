// Stand-in for Autodesk Desktop Connector's API: holds drives and items in memory.
// There is no cloud behind it: allowOffline and refresh are taken, and it answers from what it holds.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.DesktopConnector.API
{
    public class DesktopConnectorService
    {
        private DesktopConnectorService(Drive[] drives)
        {
            Drives = drives.ToList();
        }

        // The Desktop Connector running in this process, null when none is.
        public static DesktopConnectorService Running { get; private set; }

        public static void Start(params Drive[] drives)
        {
            Running = new DesktopConnectorService(drives);
        }

        public static void Stop()
        {
            Running = null;
        }

        public List<Drive> Drives { get; }

        private IEnumerable<Item> Items
        {
            get { return Drives.SelectMany(d => d.Items); }
        }

        public Item GetItem(string workspacePath, bool allowOffline)
        {
            return Items.FirstOrDefault(i => i.WorkspacePath == workspacePath);
        }

        public List<PropertyValue> GetProperties(ItemId[] itemIds, string[] propertyNames, bool refresh)
        {
            return (from id in itemIds
                    from item in Items.Where(i => i.Id == id)
                    from name in propertyNames
                    where item.Properties.ContainsKey(name)
                    select new PropertyValue(item.Properties[name])).ToList();
        }

        public List<ForgeIdToItemResult> GetItemsByForgeId(string driveId, ForgeId[] forgeIds, bool allowOffline)
        {
            var items = Drives.Where(d => d.Id == driveId).SelectMany(d => d.Items).ToList();
            return forgeIds.Select(forgeId =>
            {
                var item = items.FirstOrDefault(i => HasValue(i, "ForgeHubId", forgeId.HubId)
                    && HasValue(i, "ForgeProjectId", forgeId.ProjectId) && HasValue(i, "ForgeItemId", forgeId.ItemId));
                return new ForgeIdToItemResult(item != null ? Result.Success : Result.NotFound, item);
            }).ToList();
        }

        private static bool HasValue(Item item, string propertyName, string value)
        {
            return item.Properties.TryGetValue(propertyName, out var property) && Equals(property, value);
        }
    }
}
