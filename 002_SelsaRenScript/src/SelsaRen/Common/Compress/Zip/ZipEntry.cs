namespace SelsaRen.Common.Compress.Zip
{
    /// <summary>
    /// A named entry of a zip archive.
    /// </summary>
    public class ZipEntry
    {
        public ZipEntry(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
