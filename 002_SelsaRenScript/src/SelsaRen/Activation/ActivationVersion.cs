// Part of the stand-in for the maker's licensing service (see ActivationManager.cs).
namespace SelsaRen.Activation
{
    /// <summary>
    /// The product edition a licence unlocks. Free and EditionFree are two names of one value: the
    /// unlicensed edition that the program's gates treat as free.
    /// </summary>
    public enum ActivationVersion
    {
        Free = 0,
        EditionFree = Free,
        Standard = 1,
        Professional = 2,
        Full = 3
    }
}
