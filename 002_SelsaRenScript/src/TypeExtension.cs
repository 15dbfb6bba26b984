/*
 * Describes one kind of SQL object for display and XML persistence: an id, its SqlObjClass, an
 * icon, long and short type names, a readable data-type label and two free custom strings. The
 * label is derived from the class through ConvertSqlToDataType, and the icon is looked up through
 * ObjectTypeImageHelper whenever Type is set. Because the icon is excluded from XML, it is rebuilt
 * from the "tp" attribute as the serializer assigns Type. Equality depends only on the id, and
 * ServerType sorts the kinds into two tag groups.
 */
using System;
using System.Data;
using SelsaRen.Common;
using System.Xml.Serialization;

using SelsaRen.Common.Scripting;
using SelsaRen.Script.Properties;
using SelsaRen.Script.UI;
using SelsaRen.Common.Scripting.Diagram;

namespace SelsaRen.Script
{
    [Serializable]
    public partial class TypeExtension
    {
        private int id;
        private SqlObjClass type;
        private System.Drawing.Image image;
        private string longType;
        private string datatype;
        private string shortType;
        private string customType1;
        private string customType2;

        /// <summary>
        /// Parameterless constructor for XmlSerializer; it leaves the strings null and the id 0
        /// until the attributes are assigned.
        /// </summary>
        public TypeExtension(){ }
        /// <summary>
        /// The data-type label is derived from type rather than passed in, and both custom types
        /// start empty. Example: SqlObjClass.SQLVIEW gives Datatype "View".
        /// </summary>
        public TypeExtension(int id, SqlObjClass type, System.Drawing.Image image, string longType, string shortType)
        {
            this.id = id;
            this.type = type;
            this.image = image;
            this.longType = longType;
            this.datatype = TypeExtension.ConvertSqlToDataType(type);
            this.shortType = shortType;
            this.customType1 = string.Empty;
            this.customType2 = string.Empty;
        }

        [XmlAttribute("id")]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [XmlAttribute("tp")]
        public SqlObjClass Type
        {
            get { return this.type; }
            // Image has no setter, so assigning Type is the only way it changes after
            // construction. This also restores the icon after XML deserialization.
            set { this.type = value; this.image = TypeExtension.ConvertSqlToImage(type); }
        }

        /// <summary>
        /// Excluded from XML because an image can't be written as an attribute; Type rebuilds it.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Image
        {
            get { return this.image;}
        }

        [XmlAttribute("dt")]
        public string Datatype
        {
            get { return this.datatype; }
            set { this.datatype = TypeExtension.ConvertSqlToDataType(this.type); }
        }

        [XmlAttribute("lt")]
        public string LongType
        {
            get { return this.longType; }
            set { this.longType = value; }
        }

        [XmlAttribute("st")]
        public string ShortType
        {
            get { return this.shortType; }
            set { this.shortType = value; }
        }

        [XmlAttribute("ct1")]
        public string CustomType1
        {
            get { return this.customType1; }
            set { this.customType1 = value; }
        }

        [XmlAttribute("ct2")]
        public string CustomType2
        {
            get { return this.customType2; }
            set { this.customType2 = value; }
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone and the original share the same Image
        /// instance.
        /// </summary>
        public TypeExtension Clone()
        {
            return (TypeExtension)this.MemberwiseClone();
        }

        /// <summary>
        /// Two instances are equal when their ids match, whatever their names or types. Null or any
        /// other kind of object gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            TypeExtension item = obj as TypeExtension;
            bool equal = false;
            if (item != null)
                equal = (this.id == item.id);
            
            return equal;
        }

        [XmlIgnore]
        public string ServerType
        {
            get
            {
                // Twelve object classes are grouped under the common tag text, and every other
                // class falls under the other tag. For example, SQLTABLE gives
                // strings.ObjTagsCommon, while SQLSCHEMA gives strings.ObjTagsOther.
                if (this.type == SqlObjClass.SQLAQ ||
                    this.type == SqlObjClass.SQLTYPE ||
                    this.type == SqlObjClass.SQLDEFAULT ||
                    this.type == SqlObjClass.SQLFUNCTION ||
                    this.type == SqlObjClass.SQLPROCEDURE ||
                    this.type == SqlObjClass.SQLROLE ||
                    this.type == SqlObjClass.SQLRULE ||
                    this.type == SqlObjClass.SQLTABLE ||
                    this.type == SqlObjClass.SQLTRIGGER ||
                    this.type == SqlObjClass.SQLUSER ||
                    this.type == SqlObjClass.SQLVIEW ||
                    this.type == SqlObjClass.SQLFTCAT)
                    return strings.ObjTagsCommon;
                else
                    return strings.ObjTagsOther;
            }
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Used by the Type setter so that the icon always follows the object class.
        /// </summary>
        internal static System.Drawing.Image ConvertSqlToImage(SqlObjClass type)
        {
            return ObjectTypeImageHelper.GetImageByClass(type);
        }
        internal static SqlObjClass[] GetSupprortedTypes()
        {
            return TypeExtension.GetSupprortedTypes(100);
        }
        /// <summary>
        /// Maps each listed object class to its readable label. Any class without a case returns an
        /// empty string, not null. Example: SQLPARTSCHEME gives "Partition scheme".
        /// </summary>
        internal static string ConvertSqlToDataType(SqlObjClass type)
        {
            string type1 = string.Empty;
            switch (type)
            {
                case SqlObjClass.SQLASSEMBLY:
                    type1 = "Assembly";
                    break;
                case SqlObjClass.AsymmetricKey:
                    type1 = "Asymmetric key";
                    break;
                case SqlObjClass.SQLAQ:
                    type1 = "Application role";
                    break;
                case SqlObjClass.SQLCONTRACT:
                    type1 = "Contract";
                    break;
                case SqlObjClass.SQLCREDENTIAL:
                    type1 = "Credential";
                    break;
                case SqlObjClass.SQLTYPE:
                    type1 = "Data type";
                    break;
                case SqlObjClass.SQLDDLTRIGGER:
                    type1 = "DDL trigger";
                    break;
                case SqlObjClass.SQLDEFAULT:
                    type1 = "Default";
                    break;
                case SqlObjClass.SQLEVENTNOTIF:
                    type1 = "Event notification";
                    break;
                case SqlObjClass.SQLFTCAT:
                    type1 = "Fulltext catalog";
                    break;
                case SqlObjClass.SQLFTSLIST:
                    type1 = "Fulltext stoplist";
                    break;
                case SqlObjClass.SQLFUNCTION:
                    type1 = "Function";
                    break;
                case SqlObjClass.SQLMSGTYPE:
                    type1 = "Message type";
                    break;
                case SqlObjClass.SQLPARTFUNC:
                    type1 = "Partition function";
                    break;
                case SqlObjClass.SQLPARTSCHEME:
                    type1 = "Partition scheme";
                    break;
                case SqlObjClass.SQLPROCEDURE:
                    type1 = "Procedure";
                    break;
                case SqlObjClass.SQLQUEUE:
                    type1 = "Queue";
                    break;
                case SqlObjClass.SQLREMOTESVC:
                    type1 = "Remote service binding";
                    break;
                case SqlObjClass.SQLROLE:
                    type1 = "Role";
                    break;
                case SqlObjClass.SQLROUTE:
                    type1 = "Route";
                    break;
                case SqlObjClass.SQLRULE:
                    type1 = "Rule";
                    break;
                case SqlObjClass.SQLSCHEMA:
                    type1 = "Schema";
                    break;
                case SqlObjClass.SQLSERVICE:
                    type1 = "Service";
                    break;
                case SqlObjClass.SQLSYNONYM:
                    type1 = "Synonym";
                    break;
                case SqlObjClass.SQLTABLE:
                    type1 = "Table";
                    break;
                case SqlObjClass.SQLTRIGGER:
                    type1 = "Trigger";
                    break;
                case SqlObjClass.SQLUSER:
                    type1 = "User";
                    break;
                case SqlObjClass.SQLVIEW:
                    type1 = "View";
                    break;
                case SqlObjClass.SQLXMLSC:
                    type1 = "XML schema collection";
                    break;
                case SqlObjClass.SQLSEARCHPROPLIST:
                    type1 = "Search property list";
                    break;
                case SqlObjClass.SQLSEQUENCE:
                    type1 = "Sequence";
                    break;
            }        
            // The label starts as string.Empty, so unmapped classes such as a newly added enum
            // value end up with an empty label.
            return type1;
        }
    }

}
