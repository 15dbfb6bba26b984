using System;

namespace SelsaRen.Common.SourceControl.Helpers.Types
{
    /// <summary>
    /// What <see cref="PathHelper.Normalize"/> does to a path.
    /// </summary>
    [Flags]
    public enum PathNormalizeType
    {
        /// <summary>Nothing.</summary>
        None = 0,

        /// <summary>Every backslash becomes a slash.</summary>
        UnifySlash = 1,

        /// <summary>The path becomes a full path in its long form.</summary>
        ChangeToLong = 2,

        /// <summary>A final slash or backslash is cut.</summary>
        RemoveFinalSlash = 4
    }
}
