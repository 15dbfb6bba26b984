namespace SelsaRen.Common.Misc
{
    /// <summary>
    /// Output of the console mode.
    /// </summary>
    public static class Console
    {
        public static void WriteLine(string text)
        {
            System.Console.WriteLine(text);
        }
    }
}
