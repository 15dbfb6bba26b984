/*
 * Combinable bit flags for a file's source control state.
 */
using System;

namespace CsSCC
{
    [Flags]
    public enum SccStatus
    {
        /// <summary>
        /// Invalid is -1 with all bits set, so a mask test against any flag succeeds; compare it
        /// with == instead.
        /// </summary>
        Invalid       = -1,
        Controlled    =  0x0000001,
        CheckedOut    =  0x0000002,
        OutOther      =  0x0000004,
        OutExclusive  =  0x0000008,
        OutMultiple   =  0x0000010,
        OutOfDate     =  0x0000020,
        Deleted       =  0x0000040,
        Locked        =  0x0000080,
        Merged        =  0x0000100,
        Shared        =  0x0000200,
        Pinned        =  0x0000400,
        Modified      =  0x0000800,
        OutByUser     =  0x0001000,
        /// <summary>
        /// Zero means no flags are set, and HasFlag(NotControlled) is always true.
        /// </summary>
        NotControlled =  0x0000000
    }
}
