using System;

namespace SelsaRen.Common.SourceControl.Interfaces.Types
{
    /// <summary>
    /// Who holds locks on an item (or on items of a folder).
    /// </summary>
    [Flags]
    public enum SourceControlLockStatus
    {
        /// <summary>Not locked.</summary>
        None = 0,

        /// <summary>Locked by the current user.</summary>
        LockedByCurrentUser = 1,

        /// <summary>Locked by another user.</summary>
        LockedByOtherUser = 2,

        /// <summary>Locked by the current user and by another user.</summary>
        Both = LockedByCurrentUser | LockedByOtherUser
    }
}
