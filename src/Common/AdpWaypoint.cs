using System.Collections.Generic;

namespace CollaborationUtils
{
    // An analytics waypoint; the caller that made it reads its name and attributes and sends it.
    public class AdpWaypoint
    {
        public AdpWaypoint(WaypointNames name)
        {
            Name = name;
        }

        public WaypointNames Name { get; private set; }
        public Dictionary<WaypointAttributes, object> Attributes { get; } = new Dictionary<WaypointAttributes, object>();

        /// <summary>
        /// A second call for the same attribute replaces the earlier value instead of throwing.
        /// </summary>
        public void addAttribute<T>(WaypointAttributes attribute, T value)
        {
            Attributes[attribute] = value;
        }
    }
}
