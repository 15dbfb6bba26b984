/*
 * Holds binary column values and renders them as SQL literals for INSERT scripts. BlobValue writes
 * its bytes in hex through FieldRow. ClrValue uses its text form as a quoted string when it has
 * one and falls back to the hex bytes otherwise. SpatialValue turns the text into a geography or
 * geometry STGeomFromText call, with an SRID read from the bytes.
 */
using System;
using System.IO;

namespace SelsaRen.Script.CoreProject.Data
{
    internal class BlobValue
    {
        readonly byte[] m_byteArray;

        public BlobValue(byte[] bytes)
        {
            m_byteArray = bytes;
        }

        public virtual string GetStringValueForInsert()
        {
            return FieldRow.HexRepresentation(m_byteArray);
        }

        internal virtual void WriteStringValueForInsert(TextWriter tw)
        {
            
            FieldRow.WriteHexRepresentation (tw, m_byteArray);
        }
    }

    internal class ClrValue : BlobValue
    {
        readonly string m_text;

        public ClrValue(byte[] bytes, string textual)
            : base(bytes)
        {
            m_text = textual;
        }

        public string Text
        {
            get
            {
                return m_text;
            }
        }

        /// <param name="clrValue">The CLR value.</param>
        public static explicit operator string(ClrValue clrValue)
        {
            // A null text converts to an empty string instead of null; ToString below does the
            // same.
            if(clrValue.m_text != null)
            {
                return clrValue.m_text;
            }
            
            return string.Empty;
        }

        public override string ToString()
        {
            if (m_text != null)
            {
                return m_text;
            }

            return string.Empty;
        }

        public override string GetStringValueForInsert()
        {
            // Null or empty text falls back to the hex form of the bytes.
            if (string.IsNullOrEmpty(Text))
            {
                return base.GetStringValueForInsert();
            }

            return FieldRow.SqlQuoted(Text);
        }

        internal override void WriteStringValueForInsert(TextWriter tw)
        {
            if (string.IsNullOrEmpty(Text))
            {
                tw.Write(base.GetStringValueForInsert());
                return;
            }
            tw.Write(FieldRow.SqlQuoted(Text));
        }
    }

    internal class SpatialValue : ClrValue
    {
        readonly bool m_isGeography;
        readonly int m_srid;

        public SpatialValue(bool geography, byte[] bytes, string textual)
            : base(bytes, textual)
        {
            // BitConverter reads the first four bytes as the SRID in the machine's byte order, so
            // the array must hold at least four bytes or the constructor throws.
            m_srid = BitConverter.ToInt32(bytes, 0);
            m_isGeography = geography;
        }

        public bool IsGeography
        {
            get
            {
                return m_isGeography;
            }
        }

        public int SRID
        {
            get
            {
                return m_srid;
            }
        }

        public override string GetStringValueForInsert()
        {
            if (string.IsNullOrEmpty(Text))
            {
                return base.GetStringValueForInsert();
            }

            if (IsGeography)
            {
                // Single quotes are doubled inside the literal; text POINT(1 2) with SRID 4326
                // gives geography::STGeomFromText('POINT(1 2)', 4326).
                return string.Format("geography::STGeomFromText('{0}', {1})", Text.Replace("'", "''"), SRID);
            }
            else
            {
                return string.Format("geometry::STGeomFromText('{0}', {1})", Text.Replace("'", "''"), SRID);
            }
        }

        internal override void WriteStringValueForInsert(TextWriter tw)
        {
            if (string.IsNullOrEmpty(Text))
            {
                // Goes through ClrValue's writer, which writes the hex form because the text is
                // empty.
                base.WriteStringValueForInsert(tw);
                return;
            }
            tw.Write(GetStringValueForInsert());
        }

        public override string ToString()
        {
            // The SRID is appended even when the text is empty, giving for example " SRID=4326".
            return base.ToString() + " SRID=" + m_srid;
        }
    }
}
