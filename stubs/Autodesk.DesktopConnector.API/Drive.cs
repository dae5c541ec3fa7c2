// Stand-in for Autodesk Desktop Connector's API: holds drives and items in memory.
using System.Collections.Generic;

namespace Autodesk.DesktopConnector.API
{
    public record PropertyDefinition(string Name);

    public record PropertyValue(object Value);

    public record ForgeId(string HubId, string ProjectId, string ItemId);

    public enum Result
    {
        Success,
        NotFound
    }

    public record ForgeIdToItemResult(Result Result, Item Item);

    public class Drive
    {
        public Drive(string id, string dataSourceType)
        {
            Id = id;
            DataSourceType = dataSourceType;
        }

        public string Id { get; }
        // The description of its data-source type, such as "Autodesk.DataSourceType.BIMDocs".
        public string DataSourceType { get; }
        public List<PropertyDefinition> PropertyDefinitions { get; } = new List<PropertyDefinition>();
        public List<Item> Items { get; } = new List<Item>();
    }
}
