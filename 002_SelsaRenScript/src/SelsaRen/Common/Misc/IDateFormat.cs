namespace SelsaRen.Common.Misc
{
    /// <summary>
    /// Marks the options objects that hold a date format setting.
    /// </summary>
    public interface IDateFormat
    {
    }
}
