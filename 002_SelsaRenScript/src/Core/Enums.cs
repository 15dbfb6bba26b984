/*
 * Shared definitions for the scripting core: a two-state flag for database names, two sets of
 * named integer type codes, the stages of a progress sequence, and the IGridData contract that the
 * grid helpers use to read and flip a row's checked and matched flags.
 */
using System;

namespace SelsaRen.Script.Core
{
    public enum DatabaseNameState
    {
        Changed,
        Unchanged
    }

    /// <summary>
    /// These codes are kept apart from NativeTypeId, and none of the three values equals a
    /// NativeTypeId value.
    /// </summary>
    internal static class UserTypeId
    {
        public const int HIERARCHYID = 128;

        public const int GEOMETRY = 129;

        public const int GEOGRAPHY = 130;
    }

    /// <summary>
    /// These are plain int constants rather than an enum, so they compare directly with int values
    /// without casts.
    /// </summary>
    internal static class NativeTypeId
    {
        public const int Image = 34;

        public const int Text = 35;

        public const int Uniqueidentifier = 36;

        public const int Date = 40;

        public const int Time = 41;

        public const int Datetime2 = 42;

        public const int Datetimeoffset = 43;

        public const int Tinyint = 48;

        public const int Smallint = 52;

        public const int Int = 56;

        public const int Smalldatetime = 58;

        public const int Real = 59;

        public const int Money = 60;

        public const int Datetime = 61;

        public const int Float = 62;

        public const int SqlVariant = 98;

        public const int Ntext = 99;

        public const int Bit = 104;

        public const int Decimal = 106;

        public const int Numeric = 108;

        public const int Smallmoney = 122;

        public const int Bigint = 127;

        public const int Varbinary = 165;

        public const int Varchar = 167;

        public const int Binary = 173;

        public const int Char = 175;

        public const int Timestamp = 189;

        public const int Nvarchar = 231;

        public const int Nchar = 239;

        public const int Clr = 240;

        public const int Xml = 241;
    }

    /// <summary>
    /// Undefined is listed first, so default(ProgressStage) and an unset field read as Undefined.
    /// </summary>
    enum ProgressStage
    {
        Undefined,
        Connecting,
        Reloading,
        ReloadingLogins,
        Parsing,
        GenerationScript,
        ProcessScc
    }

    /// <summary>
    /// ScriptGridHelper flips Checked on Space and copies it to and from the grid check boxes. When
    /// it copies from the grid, it also sets Matched to false. Identifier can only be read.
    /// </summary>
    interface IGridData
    {
        bool Checked { set; get; }
        bool Matched { set; get; }
        string Identifier { get; }
    }
}
