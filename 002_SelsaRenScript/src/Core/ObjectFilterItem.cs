/*
 * Represents one entry of an object filter list: either a row for an object class, which carries
 * its class, image, group and filter condition, or a plain status row with only a name and image.
 * Whether an object-class row counts as enabled is read live from the checked types of the current
 * script project, while status rows are always enabled. Child items are kept in a list that is
 * re-sorted by type string each time it is read. The check state and filter condition round-trip
 * through XML via AsXml and FromXml.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;

using SelsaRen.Common.Scripting;
using SelsaRen.Script.UI;
using SelsaRen.Common.Misc;


#endregion

namespace SelsaRen.Script.Core
{
    class ObjectFilterItem : IComparable
    {
        private readonly string m_type;
        private readonly string m_version;
        private readonly Image m_image;
        /// <summary>
        /// Null for status rows; every class-dependent member branches on this.
        /// </summary>
        private readonly SqlObjClass? m_objClass;
         private readonly string m_category;
        private List<ObjectFilterItem> m_items;
        /// <summary>
        /// Lazily built cache for GrayImage.
        /// </summary>
        private Image m_grayImage;
        private bool m_check;

        //filter conditions
        private FullFilterCondition m_ffc = new FullFilterCondition(false, null);

        private const string SQL2005 = "Other";
        private const string SQL2000 = "Common";
        /// <summary>
        /// Used as both group and category of status rows.
        /// </summary>
        internal const string STATUS = " Status";

        /// <summary>
        /// Builds a status row: with no object class, Enabled is always true and ConditionText is
        /// always null.
        /// </summary>
        public ObjectFilterItem(bool check, string type, Image image)
        {
            m_check = check;
            m_type = type;
            m_category = m_version = STATUS;
            m_image = image;
            m_objClass = null;
        }

        /// <summary>
        /// Derives the display string, group and image from the object class, so callers supply
        /// only the check state and category.
        /// </summary>
        public ObjectFilterItem(bool check, SqlObjClass type, string category)
        {
            m_check = check;
            m_type = Model.SqlObjClassToString(type);
            m_version = GetSqlVersion(type);
            m_image = ObjectTypeImageHelper.GetImageByClass(type);
            m_category = category;
            m_objClass = type;
        }

        /// <summary>
        /// True only when the row is both checked and enabled, so a checked row whose class is not
        /// among the project's checked types yields false.
        /// </summary>
        public bool EnabledAndChecked
        {
            get
            {
                return m_check && Enabled;
            }
        }

        public bool Check
        {
            get
            {
                return m_check;
            }
            set
            {
                m_check = value;
            }
        }

        public string Type
        {
            get
            {
                return m_type;
            }
        }

        public SqlObjClass? ObjType
        {
            get
            {
                return m_objClass;
            }
        }

        public string Version
        {
            get
            {
                return m_version;
            }
        }

        public Image Image
        {
            get
            {
                return m_image;
            }
        }

        public List<ObjectFilterItem> Items
        {
            get
            {
                // Sorts the stored list in place on every read using CompareTo, so callers always
                // see the items ordered by type string.
                m_items.Sort();
                return m_items;
            }
            set
            {
                m_items = value;
            }
        }

        public bool HasObjectType
        {
            get
            {
                return m_objClass.HasValue;
            }
        }

        public Image GrayImage
        {
            get
            {
                if (m_grayImage == null)
                {
                    // Built once on first access: a copy of the image is painted over with the
                    // disabled rendering of the original, and later reads reuse it.
                    m_grayImage = (Image) m_image.Clone();

                    using (Graphics g = Graphics.FromImage(m_grayImage))
                    {
                        ControlPaint.DrawImageDisabled(g, m_image, 0, 0, Color.Transparent);
                    }
                }

                return m_grayImage;
            }
        }

        public bool Enabled
        {
            get
            {
                if (m_objClass != null)
                {
                    if (ScriptProject.Instance.IsExists)
                    {
                        SqlObjClass objectClass = ScriptProject.Instance.CheckedTypes;
                        // Flag test: true only when every bit of this class is set in the
                        // project's checked types; for example, a class A with checked types A|B
                        // gives A == A, so it is enabled.
                        return (objectClass & m_objClass) == m_objClass;
                    }
                    else
                    {
                        // Without a project, object-class rows are disabled.
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
        }

        public string Category
        {
            get
            {
                return m_category;
            }
        }



        public FullFilterCondition FilterCondition
        {
            get
            {
                return m_ffc;
            }
            set
            {
                // A clone is stored, so later changes to the caller's object do not alter this
                // row's condition.
                if (value != null)
                {
                    m_ffc = value.Clone() as FullFilterCondition;
                }
                else
                {
                    m_ffc = null;
                }
            }
        }

        public string ConditionText
        {
            get
            {
                // Status rows and rows without a column filter give null; otherwise the column
                // filter text, prefixed with " Exclude if " when the condition excludes.
                if (m_objClass != null)
                {
                    if (m_ffc != null && m_ffc.ColumnsFilter != null)
                    {
                        string filterInfo = m_ffc.ColumnsFilter.ToString();

                        if (m_ffc.Exclude)
                        {
                            return " Exclude if " + filterInfo;
                        }
                        return filterInfo;

                    }
                }
                return null;
            }
        }

        public string AsXml
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // Checked is written as "1" or "0", the form FromXml reads back.
                sb.AppendFormat("\t<ObjectFilter Checked=\"{0}\" Type=\"{1}\">\r\n", Check ? "1" : "0", Type);
                sb.Append(FilterCondition.AsXml);
                sb.Append("\r\n\t</ObjectFilter>\r\n");

                return sb.ToString();
            }
        }

        public void FromXml(XmlNode node)
        {
            if (node.Attributes["Checked"] != null)
            {
                // Only the exact string "1" means checked; any other value unchecks, and a missing
                // attribute leaves the current state as it is.
                m_check = String.Compare(node.Attributes["Checked"].Value, "1", StringComparison.Ordinal) == 0;
            }
            XmlNode filterConditionNode = node.SelectSingleNode("FilterCondition");
            if (filterConditionNode != null)
            {
                // The condition is loaded into the existing object in place; the Type attribute is
                // not read here, so the row keeps the type it was built with.
                FilterCondition.FromXml(filterConditionNode);
            }
        }

        private static string GetSqlVersion(SqlObjClass objClass)
        {
            // The listed classes map to the "Common" group and every other class to "Other".
            switch (objClass)
            {
                case SqlObjClass.Database:
                case SqlObjClass.ServerRole:
                case SqlObjClass.User:
                case SqlObjClass.ApplicationRole:
                case SqlObjClass.Role:
                case SqlObjClass.ViewIndex:
                case SqlObjClass.TableConstraint:
                case SqlObjClass.Default:
                case SqlObjClass.Rule:
                case SqlObjClass.Table:
                case SqlObjClass.View:
                    return SQL2000;
                default:
                    return SQL2005;
            }
        }

        public int CompareTo(object obj)
        {
            if (obj is ObjectFilterItem)
            {
                ObjectFilterItem temp = (ObjectFilterItem)obj;

                // Never returns 0 between two rows: equal type strings give 1, so sorting does not
                // treat them as equal. Any object that is not a row compares as 0.
                if (m_type.CompareTo(temp.m_type) >= 0)
                    return 1;
                return -1;
            }
            return 0;
        }
    }
}
