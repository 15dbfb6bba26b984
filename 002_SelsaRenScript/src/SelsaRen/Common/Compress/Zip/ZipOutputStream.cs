using System;
using System.IO;
using System.IO.Compression;

namespace SelsaRen.Common.Compress.Zip
{
    /// <summary>
    /// Writes a zip archive entry by entry, handing on to System.IO.Compression.
    /// </summary>
    public class ZipOutputStream : IDisposable
    {
        #region Fields

        private readonly Stream m_stream;
        private ZipArchive m_archive;
        private Stream m_entry;
        private CompressionLevel m_level = CompressionLevel.Optimal;

        #endregion

        public ZipOutputStream(Stream stream)
        {
            m_stream = stream;
            m_archive = new ZipArchive(stream, ZipArchiveMode.Create, true);
        }

        #region Methods

        /// <summary>
        /// Compression level 0 (store) to 9 (best).
        /// </summary>
        public void SetLevel(int level)
        {
            m_level = level == 0 ? CompressionLevel.NoCompression
                : level < 5 ? CompressionLevel.Fastest
                : CompressionLevel.Optimal;
        }

        /// <summary>
        /// Starts a new entry; <see cref="Write"/> then writes its content.
        /// </summary>
        public void PutNextEntry(ZipEntry entry)
        {
            CloseEntry();
            m_entry = m_archive.CreateEntry(entry.Name, m_level).Open();
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            m_entry.Write(buffer, offset, count);
        }

        public void CloseEntry()
        {
            if (m_entry != null)
            {
                m_entry.Dispose();
                m_entry = null;
            }
        }

        /// <summary>
        /// Writes the archive's directory; the underlying stream stays open.
        /// </summary>
        public void Finish()
        {
            CloseEntry();
            if (m_archive != null)
            {
                m_archive.Dispose();
                m_archive = null;
            }
        }

        /// <summary>
        /// Finishes the archive and closes the underlying stream.
        /// </summary>
        public void Close()
        {
            Finish();
            m_stream.Close();
        }

        public void Dispose()
        {
            Close();
        }

        #endregion
    }
}
