/*
 * Lists non-error outcomes, all zero or positive, with Ok at zero as the default.
 */
namespace CsSCC
{
    public enum SccResult
    {
        Ok                  = 0,
        AdvancedSupport     = 1,
        OperationCanceled   = 2,
        ProjectCreated      = 3,
        FileNotAffected     = 4,
        ReloadFile          = 5,
        FileDiffers         = 6,
        ShareSubProjectOk   = 7
    }
}
