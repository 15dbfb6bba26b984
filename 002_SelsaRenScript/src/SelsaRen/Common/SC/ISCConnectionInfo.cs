namespace SelsaRen.Common.SC
{
    /// <summary>
    /// What a source control connection tells about itself.
    /// </summary>
    public interface ISCConnectionInfo
    {
        /// <summary>Whether a native driver (rather than an MSSCCI provider) serves it.</summary>
        bool IsNative { get; }

        /// <summary>Name of the source control system (the driver's unique name).</summary>
        string SourceControlType { get; }

        string UserName { get; }
    }
}
