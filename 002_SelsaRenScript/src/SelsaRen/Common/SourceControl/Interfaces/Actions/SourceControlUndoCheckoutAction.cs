namespace SelsaRen.Common.SourceControl.Interfaces.Actions
{
    /// <summary>
    /// What becomes of the local copy when a check-out is undone.
    /// </summary>
    public enum SourceControlUndoCheckoutAction
    {
        /// <summary>The local copy stays.</summary>
        None,

        /// <summary>The local copy is deleted.</summary>
        Delete,

        /// <summary>The changes are reverted and the local copy is deleted.</summary>
        RevertChangesDeleteLocalCopy
    }
}
