/*
 * Wraps a connector LockStatus and passes its state, owner, lock time and lock availability
 * through virtual getters. Each getter reads LockStatus on every call. The parameterless
 * constructor leaves it null, so any getter then throws unless a subclass overrides it.
 */
using System;
using Autodesk.DesktopConnector.API;

namespace DesktopConnectorInterop
{
    public class FileLockStatus
    {
        public FileLockStatus()
            : base()
        {
        }

        public FileLockStatus(LockStatus lockStatus)
            : base()
        {
            LockStatus = lockStatus;
        }

        public LockStatus LockStatus { get; private set; }

        public virtual LockState State
        {
            get
            {
                return LockStatus.State;
            }
        }
        public virtual string LockOwner
        {
            get
            {
                return LockStatus.LockOwner;
            }
        }
        public virtual DateTime LockTime
        {
            get
            {
                return LockStatus.LockTime;
            }
        }
        public virtual FeatureAvailability CanLock
        {
            get
            {
                return LockStatus.CanLock;
            }
        }
    }
}
