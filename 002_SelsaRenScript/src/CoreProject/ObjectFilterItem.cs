/*
 * Represents one entry in an object-type filter list, either a plain entry built from a name and
 * an image, or one built from an SQL object class. The class-based entry takes its Type text, its
 * group label and its image from the class. Check holds the user's choice. Enabled also asks the
 * current script project whether the class is among its checked types, and EnabledAndChecked
 * combines the two. Child items are kept in Items and are re-sorted by Type on every read through
 * CompareTo. AsXml and FromXml write and read the Checked and Filter attributes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using SelsaRen.Common.Scripting;
using SelsaRen.Script.UI;
using SelsaRen.Script.UI.Controls;

namespace SelsaRen.Script.CoreProject
{
    class ObjectFilterItem : IComparable
    {
        #region Constants
        /// <summary>
        /// Used as both Version and Category by the name-and-image constructor, so those entries
        /// share one group label.
        /// </summary>
        internal const string STATUS = " Status";
        private const string SQL2005 = "Other";
        private const string SQL2000 = "Common";
        #endregion

        #region Fields
        readonly string type;
        readonly string m_version 								= STATUS;
        readonly Image m_image;
        readonly SqlObjClass? m_objClass;
        readonly string m_category;
        List<ObjectFilterItem> m_items;
        Image m_grayImage;
        bool m_check;
        string m_filter;
        #endregion

        #region Constructor
        /// <summary>
        /// Builds an entry with no object class, so HasObjectType is false and Enabled is always
        /// true.
        /// </summary>
        public ObjectFilterItem(bool check, string type, Image image)
        {
            m_check = check;
            this.type = type;
            m_category = m_version = STATUS;
            m_image = image;
            m_objClass = null;
        }

        public ObjectFilterItem(bool check, SqlObjClass type, string category)
        {
            m_check = check;
            // Type, Version and Image are all derived from the class, and Category comes from the
            // caller.
            this.type = ScriptCore.SqlObjClassToString(type);
            m_version = GetSqlVersion(type);
            m_image = SelsaRen.Script.UI.ObjectTypeImageHelper.GetImageByClass(type);
            m_category = category;
            m_objClass = type;
        }

        /// <summary>
        /// True only when the user has checked the entry and the project allows its class.
        /// </summary>
        public bool EnabledAndChecked
        {
            get
            {
                return Check && Enabled;
            }
        }
        #endregion

        #region Properties
        public string Filter
        {
            get { return m_filter; }
            set { m_filter = value; }
        }
        public bool Check
        {
            get { return m_check; }
            set { m_check = value; }
        }
        public string Type
        {
            get { return type; }
        }
        public SqlObjClass? ObjType
        {
            get { return m_objClass; }
        }
        public string Version
        {
            get { return m_version; }
        }
        public Image Image
        {
            get { return m_image; }
        }
        /// <summary>
        /// The getter sorts the stored list in place on every read, so callers always see it
        /// ordered by Type. A null list is returned as null.
        /// </summary>
        public List<ObjectFilterItem> Items
        {
            get 
            {
                if (m_items != null)
                    m_items.Sort();

                return m_items; 
            }
            set { m_items = value; }
        }
        public bool HasObjectType
        {
            get { return m_objClass != null; }
        }
        /// <summary>
        /// Built once on first read by cloning the colour image and painting its disabled rendering
        /// over the clone, then cached. It needs a non-null Image.
        /// </summary>
        public Image GrayImage
        {
            get
            {
                if (m_grayImage == null)
                {
                    m_grayImage = (Image)m_image.Clone();

                    using (Graphics g = Graphics.FromImage(m_grayImage))
                    {
                        ControlPaint.DrawImageDisabled(g, m_image, 0, 0, Color.Transparent);
                    }
                }

                return m_grayImage;
            }
        }
        /// <summary>
        /// A class entry is enabled only when a project exists and every bit of its class is set in
        /// CheckedTypes. For example, with CheckedTypes holding Table and View, a Table entry is
        /// enabled and a Procedure entry is not.
        /// </summary>
        public bool Enabled
        {
            get
            {
                if (m_objClass != null)
                {
                    if (ScriptProject.Instance.IsExists)
                        return (ScriptProject.Instance.CheckedTypes & m_objClass) == m_objClass;
                    else
                        return false;
                }
                else
                    return true;
            }
        }
        public string Category
        {
            get { return m_category; }
        }
        /// <summary>
        /// The filter text is read from the shared filter store by Type, not from this item's
        /// Filter field. The filter text is XML-escaped.
        /// </summary>
        public string AsXml
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Checked is written as "1" or "0", which is the form FromXml reads back.
                sb.AppendFormat("\t<ObjectFilter Checked=\"{0}\" Filter=\"{1}\" Type=\"{2}\">\r\n", Check ? "1" : "0", System.Security.SecurityElement.Escape(AxStructure.Instance.Filters.GetFilter(Type)), Type);
                sb.Append("\r\n\t</ObjectFilter>\r\n");

                return sb.ToString();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Attributes that are absent leave the current values unchanged. Checked is true only for
        /// the exact text "1", so "true" reads as false.
        /// </summary>
        public void FromXml(XmlNode node)
        {
            if (node.Attributes["Checked"] != null)
                m_check = string.Compare(node.Attributes["Checked"].Value, "1", StringComparison.Ordinal) == 0;

            if (node.Attributes["Filter"] != null)
                m_filter = node.Attributes["Filter"].Value;

            XmlNode condition = node.SelectSingleNode("FilterCondition");
        }

        /// <summary>
        /// The listed classes go to the "Common" group, and every other class falls to "Other".
        /// </summary>
        static string GetSqlVersion(SqlObjClass objClass)
        {
            switch (objClass)
            {
                case SqlObjClass.Table:
                case SqlObjClass.View:
                case SqlObjClass.Default:
                case SqlObjClass.Rule:
                case SqlObjClass.Procedure:
                case SqlObjClass.InlineFunction:
                case SqlObjClass.MultiFunction:
                case SqlObjClass.ScalarFunction:
                case SqlObjClass.ExtendedProperty:
                case SqlObjClass.DBO_USER:
                    return SQL2000;
                default:
                    break;
            }

            return SQL2005;
        }

        /// <summary>
        /// Orders items by Type using string.CompareTo, which is culture-sensitive. Equal types
        /// return 1. A non-ObjectFilterItem argument returns 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is ObjectFilterItem)
            {
                ObjectFilterItem other = (ObjectFilterItem)obj;

                if (this.type.CompareTo(other.type) >= 0)
                    return 1;
                else
                    return -1;
            }

            return 0;
        }
        #endregion
    }
}
