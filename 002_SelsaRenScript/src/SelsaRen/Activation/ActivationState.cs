// Part of the stand-in for the maker's licensing service (see ActivationManager.cs).
namespace SelsaRen.Activation
{
    /// <summary>
    /// The state of the product's licence on this machine.
    /// </summary>
    public enum ActivationState
    {
        NotActivated = 0,
        Activated = 1,
        Licensed = 2
    }
}
