/*
 * Wraps a connector API Item and exposes its name, id, paths, server and folder flags, and create,
 * delete, rename and move rights as virtual read-only properties. Each getter reads Item on every
 * call. An instance built with the parameterless constructor therefore has a null Item, and
 * reading any property throws NullReferenceException. Because the getters are virtual, a subclass
 * can return its own values without an Item.
 */
using Autodesk.DesktopConnector.API;

namespace DesktopConnectorInterop
{
    public class FileItem
    {
        public FileItem()
            : base()
        {
        }

        public FileItem(Item item)
            : base()
        {
            Item = item;
        }
        
        /// <summary>
        /// Set only by the Item constructor; the private setter keeps it fixed afterwards.
        /// </summary>
        public Item Item { get; private set; }

        public virtual string Name
        {
            get
            {
                return Item.Name;
            }
        }
        public virtual ItemId Id
        {
            get
            {
                return Item.Id;
            }
        }
        public virtual bool IsOnServer
        {
            get
            {
                return Item.IsOnServer;
            }
        }
        public virtual bool IsFolder
        {
            get
            {
                return Item.IsFolder;
            }
        }
        public virtual string RelativePath
        {
            get
            {
                return Item.RelativePath;
            }
        }
        public virtual string WorkspacePath
        {
            get
            {
                return Item.WorkspacePath;
            }
        }
        public virtual bool canCreate
        {
            get
            {
                return Item.CanCreate;
            }
        }
        public virtual bool CanDelete
        {
            get
            {
                return Item.CanDelete;
            }
        }
        public virtual bool CanRename
        {
            get
            {
                return Item.CanRename;
            }
        }
        public virtual bool CanMove
        {
            get
            {
                return Item.CanMove;
            }
        }
    }
}
