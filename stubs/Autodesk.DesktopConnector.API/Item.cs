// Stand-in for Autodesk Desktop Connector's API: holds drives and items in memory.
using System;
using System.Collections.Generic;

namespace Autodesk.DesktopConnector.API
{
    public class ItemId
    {
    }

    public class Item
    {
        public string Name { get; set; }
        public ItemId Id { get; } = new ItemId();
        public bool IsOnServer { get; set; }
        public bool IsFolder { get; set; }
        public string RelativePath { get; set; }
        public string WorkspacePath { get; set; }
        public bool CanCreate { get; set; }
        public bool CanDelete { get; set; }
        public bool CanRename { get; set; }
        public bool CanMove { get; set; }
        public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();
    }

    public class ReferencedItem
    {
        public string ReferenceId { get; set; }
        public Item Item { get; set; }
        public bool NeedsFixing { get; set; }
    }

    public enum LockState
    {
        Unknown,
        NotLocked,
        LockedByMe,
        LockedByOther
    }

    public enum FeatureAvailability
    {
        Unknown,
        Available,
        NotAvailable
    }

    public class LockStatus
    {
        public LockState State { get; set; }
        public string LockOwner { get; set; }
        public DateTime LockTime { get; set; }
        public FeatureAvailability CanLock { get; set; }
    }
}
