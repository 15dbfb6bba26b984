namespace SelsaRen.Common.Misc
{
    /// <summary>
    /// The product name as the shared library components see it (set by the program at start).
    /// </summary>
    public static class ProductInfoInternal
    {
        public static string ProductName { get; set; }
    }
}
