/*
 * Describes one key of a table: a named key, or a custom key made of the fields flagged
 * IsInCustomKey, together with its member fields and its used, primary and visibility flags.
 * Fields exposes the list itself, so callers fill the key by adding to it. IsFieldInKey and Name
 * read the custom-key flag on the fields.
 */
using System.Collections.Generic;
using System.Text;

namespace SelsaRen.Script.Core
{
    /// <summary>
    /// Internal class from KeyRow
    /// </summary>
    class KeyRow
    {
        #region Fields

        private readonly string name;
        private bool isUsed;
        private bool isPK;

        /// <summary>
        /// Fixed at construction. It decides how Name is built and whether IsFieldInKey also
        /// requires the custom-key flag.
        /// </summary>
        private readonly bool isCustom;
        private bool isCustomVisible;

        private readonly List<FieldRow> fields = new List<FieldRow>();

        #endregion

        #region Constructors

        public KeyRow(string name, bool isCustom)
        {
            this.name = name;
            this.isCustom = isCustom;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Matches by name with StrUtilsEx.AreEqual and stops at the first match. For a custom key,
        /// a name match counts only if the field passed in has IsInCustomKey set. For a plain key,
        /// the name match alone is enough. An empty key returns false.
        /// </summary>
        public bool IsFieldInKey(FieldRow field)
        {
            bool result = false;

            foreach (FieldRow fr in fields)
            {
                if (StrUtilsEx.AreEqual(fr.Name, field.Name))
                {
                    if (isCustom)
                    {
                        if (!field.IsInCustomKey)
                        {
                            break;
                        }
                        else
                        {
                            result = true;
                            break;
                        }
                    }
                    else
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }
        #endregion

        #region Properties

        public string Name
        {
            get
            {
                // A custom key's name is built each time from the fields flagged IsInCustomKey, in
                // list order. For example, A (flagged), B (not flagged) and C (flagged) give
                // "Custom Key: A, C". With no flagged field, the result is "Custom Key: ".
                if (isCustom)
                {
                    bool fieldAdded = true;
                    StringBuilder sb = new StringBuilder(128);
                    foreach (FieldRow fr in fields)
                    {
                        if (fr.IsInCustomKey)
                        {
                            // fieldAdded is true only before the first flagged name, so the first
                            // name has no leading comma.
                            if (fieldAdded)
                            {
                                fieldAdded = false;
                                sb.Append(fr.Name);
                            }
                            else
                            {
                                sb.AppendFormat(", {0}", fr.Name);
                            }
                        }
                    }

                    return string.Format("Custom Key: {0}", sb);
                }
                else
                {
                    return name;
                }
            }
        }

        public bool IsUsed
        {
            get { return isUsed; }
            set { isUsed = value; }
        }

        public bool IsPK
        {
            get { return isPK; }
            set { isPK = value; }
        }

        public bool IsCustom
        {
            get { return isCustom; }
        }

        public bool IsCustomVisible
        {
            get { return isCustomVisible; }
            set { isCustomVisible = value; }
        }

        /// <summary>
        /// Returns the list itself, so changes made by callers change this key.
        /// </summary>
        public ICollection<FieldRow> Fields
        {
            get { return fields; }
        }

        #endregion

    }
}
