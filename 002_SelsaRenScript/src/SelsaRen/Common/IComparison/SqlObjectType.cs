namespace SelsaRen.Common.IComparison
{
    /// <summary>
    /// Object types of the comparison products; the program names this type (a using alias in
    /// WizardLoad.cs) but uses none of its values.
    /// </summary>
    public enum SqlObjectType
    {
    }
}
