/*
 * Lists failure codes for source control operations as negative integers, -1 through -29 plus
 * InvalidFunction at -100, while SccResult outcomes are zero or positive, so a value below zero
 * marks an error. The explicit values tie each name to its number when codes are cast to or from
 * int.
 */
namespace CsSCC
{
    public enum SccErrorResult
    {
        InitializeFailed      = -1,
        UnknownProject        = -2,
        CouldNotCreateProject = -3,
        NotCheckedOut         = -4,
        AlreadyCheckedOut     = -5,
        FileIsLocked          = -6,
        FileOutExclusive      = -7,
        AccessFailure         = -8,
        CheckInConflict       = -9,
        FileAlreadyExists     = -10,
        FileNotControlled     = -11,
        FileIsCheckedOut      = -12,
        NoSpecifiedVersion    = -13,
        OperationNotSupported = -14,
        NonSpecificError      = -15,
        OperationNotPerformed = -16,
        TypeNotSupported      = -17,
        VerifyMerge           = -18,
        FixMerge              = -19,
        ShellFailure          = -20,
        InvalidUser           = -21,
        ProjectAlreadyOpen    = -22,
        ProjectSyntaxError    = -23,
        InvalidFilePath       = -24,
        ProjectNotOpen        = -25,
        NotAuthorized         = -26,
        FileSyntaxError       = -27,
        FileNotExists         = -28,
        ConnectionFailure     = -29,
        /// <summary>
        /// InvalidFunction lies outside the contiguous -29 to -1 range, so a range check over those
        /// bounds alone misses it.
        /// </summary>
        InvalidFunction       = -100
    }
}
