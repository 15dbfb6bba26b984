namespace SelsaRen.Common.SC
{
    /// <summary>
    /// What a batch writes: a SQL script or a VBScript.
    /// </summary>
    public enum OutputTypeEnum
    {
        optSQL,
        optVBS
    }
}
