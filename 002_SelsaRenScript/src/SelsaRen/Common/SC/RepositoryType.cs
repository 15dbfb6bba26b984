namespace SelsaRen.Common.SC
{
    /// <summary>
    /// How a distributed repository (Git, Mercurial) is reached.
    /// </summary>
    public enum RepositoryType
    {
        Web,
        Ssh,
        File,
        Remote
    }
}
