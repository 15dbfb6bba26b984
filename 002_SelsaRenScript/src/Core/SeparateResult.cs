/*
 * Pairs a DBInfo with a hidden flag and a mutable Result string that starts out empty.
 */
using System;

namespace SelsaRen.Script.Core
{
    struct SeparateResult
    {
        private readonly DBInfo dbInfo;
        private readonly bool hidden;

        /// <summary>
        /// This is a public field on a struct, so setting it on a copy leaves the original value
        /// unchanged.
        /// </summary>
        public string Result;

        /// <summary>
        /// Same as calling the other constructor with isHidden set to false.
        /// </summary>
        internal SeparateResult(DBInfo dbi)
        {
            dbInfo = dbi;
            hidden = false;
            Result = String.Empty;
        }

        internal SeparateResult(DBInfo dbi, bool isHidden)
        {
            dbInfo = dbi;
            hidden = isHidden;
            Result = String.Empty;
        }

        internal DBInfo DbInfo
        {
            get { return dbInfo; }
        }

        public bool Hidden
        {
            get { return hidden; }
        }
    }
}
