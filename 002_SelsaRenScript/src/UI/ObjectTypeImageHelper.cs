/*
 * Gives each SQL object class a small icon and a matching position in one shared WinForms
 * ImageList, so tree or list controls can show object types either by Image or by index. The
 * static constructor loads every icon into readonly fields once, then fills the ImageList in a
 * fixed order. GetIndexByClass hard-codes indices that must match that order. String lookups first
 * turn a plural display name such as "Tables" into a SqlObjClass, then reuse the class-based
 * lookups. Add appends extra images after the built-in ones and returns their index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SelsaRen.Common.Scripting;
using SelsaRen.Common.UI;

namespace SelsaRen.Script.UI
{
    /// <summary>
    /// Helper class used to hold and serve icons
    /// </summary>
    internal static class ObjectTypeImageHelper
    {
        /// <summary>
        /// Each field is assigned exactly once, in the static constructor, and is only read through
        /// the matching public property or the switch methods below.
        /// </summary>
        private static readonly Image s_dataType;
        private static readonly Image s_default;
        private static readonly Image s_function;
        private static readonly Image s_procedure;
        private static readonly Image s_role;
        private static readonly Image s_appRole;
        private static readonly Image s_rule;
        private static readonly Image s_table;
        private static readonly Image s_trigger;
        private static readonly Image s_user;
        private static readonly Image s_view;
        private static readonly Image s_ddlTrigger;
        private static readonly Image s_schema;
        private static readonly Image s_synonym;
        private static readonly Image s_assembly;
        private static readonly Image s_fulltextCatalog;
        private static readonly Image s_xmlSchemaCollection;
        private static readonly Image s_partitionFunction;
        private static readonly Image s_partitionScheme;
        private static readonly Image s_certificate;
        private static readonly Image s_contract;
        private static readonly Image s_credential;
        private static readonly Image s_eventNotification;
        private static readonly Image s_fulltextStopList;
        private static readonly Image s_messageType;
        private static readonly Image s_queue;
        private static readonly Image s_route;
        private static readonly Image s_service;
        private static readonly Image s_remoteServiceBinding;
        private static readonly Image s_searchPropertyList;
        private static readonly Image s_sequence;
        /// <summary>
        /// Not exposed as a property; it is the fallback image for unmatched classes and the image
        /// at index 0 of the list.
        /// </summary>
        private static readonly Image s_documentText;

        /// <summary>
        /// Shared list whose entry positions are the values returned by GetIndexByClass and
        /// GetIndexByString; controls bound to it see images appended by Add as well.
        /// </summary>
        private static readonly ImageList s_sqlObjectsImageList;

        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image DataType => s_dataType;

        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image Default => s_default;

        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image Function => s_function;

        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image Procedure => s_procedure;

        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image Role => s_role;

        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image AppRole => s_appRole;

        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image Rule => s_rule;

        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image Table => s_table;

        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image Trigger => s_trigger;

        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image User => s_user;

        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image View => s_view;

        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image DdlTrigger => s_ddlTrigger;

        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image Schema => s_schema;

        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image Synonym => s_synonym;

        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image Assembly => s_assembly;

        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image FulltextCatalog => s_fulltextCatalog;

        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image XmlSchemaCollection => s_xmlSchemaCollection;

        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image PartitionFunction => s_partitionFunction;

        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image PartitionScheme => s_partitionScheme;

        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image Certificate => s_certificate;


        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image Contract => s_contract;


        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image Credential => s_credential;


        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image EventNotification => s_eventNotification;


        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image FulltextStopList => s_fulltextStopList;


        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image MessageType => s_messageType;


        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image Queue => s_queue;


        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image Route => s_route;


        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image Service => s_service;


        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image RemoteServiceBinding => s_remoteServiceBinding;


        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image SearchPropertyList => s_searchPropertyList;


        /// <summary>
        /// Only icon of this type
        /// </summary>
        public static Image Sequence => s_sequence;

        /// <summary>
        /// Scrollable list of icons
        /// </summary>
        public static ImageList SqlObjectsImageList => s_sqlObjectsImageList;

        /// <summary>
        /// Runs once, before first use of any member of the class, so every property and the list
        /// are populated before a caller can read them.
        /// </summary>
        static ObjectTypeImageHelper()
        {
            s_dataType = Icons.user_defined_data_type.Small();
            s_default = Icons.default_constraint.Small();
            s_function = Icons.scalar_funct.Small();
            s_procedure = Icons.stored_proc.Small();
            s_role = Icons.database_role.Small();
            // Application roles reuse the very same Image object as database roles, not a second
            // copy, so both entries show the same picture.
            s_appRole = s_role;
            s_rule = Icons.rule.Small();
            s_table = Icons.user_defined_table.Small();
            s_trigger = Icons.user_defined_trigger.Small();
            s_user = Icons.user.Small();
            s_view = Icons.view.Small();
            // Loaded from the same resource as s_trigger, but through its own call, so DDL
            // triggers get a separate Image instance.
            s_ddlTrigger = Icons.user_defined_trigger.Small();
            s_schema = Icons.schema.Small();
            s_synonym = Icons.synonym.Small();
            s_assembly = Icons.external_proc_dll.Small();
            s_fulltextCatalog = Icons.ft_word_barker_catalog.Small();
            s_xmlSchemaCollection = Icons.nav_undo_16xLG.Small();
            s_partitionFunction = Icons.partitionfunction.Small();
            s_partitionScheme = Icons.partitionscheme.Small();
            s_certificate = Icons.certificate.Small();
            s_contract = Icons.servicecontract.Small();
            s_credential = Icons.credential.Small();
            s_eventNotification = Icons.eventnotification.Small();
            s_fulltextStopList = Icons.ft_word_barker_stoplist.Small();
            s_messageType = Icons.messagetype.Small();
            s_queue = Icons.servicequeue.Small();
            s_route = Icons.servicesroute.Small();
            s_service = Icons.servicesserviceip.Small();
            s_remoteServiceBinding = Icons.remoteservicebinding.Small();
            s_searchPropertyList = Icons.searchproperty.Small();
            s_sequence = Icons.sequence.Small();
            s_documentText = Icons.doc_info.Small();

            // The field has no initializer, so the list is built here on the constructor's single
            // run.
            if (s_sqlObjectsImageList == null)
            {
                s_sqlObjectsImageList = new ImageList();

                // Index 0; GetIndexByClass returns 0 for any class it does not list, so unmatched
                // objects show this document icon.
                s_sqlObjectsImageList.Images.Add("ObjectFilter", s_documentText);
                // Keys come from the enum names, so an entry can also be fetched by key, e.g.
                // Images[SqlObjClass.Table.ToString()]; the order of these calls fixes each index,
                // here 1.
                s_sqlObjectsImageList.Images.Add(SqlObjClass.UserDataType.ToString(), DataType);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.Default.ToString(), Default);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.Function.ToString(), Function);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.Procedure.ToString(), Procedure);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.Role.ToString(), Role);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.ApplicationRole.ToString(), AppRole);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.Rule.ToString(), Rule);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.Table.ToString(), Table);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.Trigger.ToString(), Trigger);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.User.ToString(), User);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.View.ToString(), View);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.DdlTrigger.ToString(), DdlTrigger);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.Schema.ToString(), Schema);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.Synonym.ToString(), Synonym);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.Assembly.ToString(), Assembly);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.FulltextCatalog.ToString(), FulltextCatalog);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.XmlSchemaCollection.ToString(), XmlSchemaCollection);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.PartitionFunction.ToString(), PartitionFunction);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.PartitionScheme.ToString(), PartitionScheme);
                // Index 20, added under a literal key; no case in GetIndexByClass returns 20 and
                // GetClassByString has no string that leads here, so this entry is reachable only
                // by key or by direct index.
                s_sqlObjectsImageList.Images.Add("Certificate", Certificate);
                // Index 21, the first value after the gap that GetIndexByClass leaves for the
                // certificate entry.
                s_sqlObjectsImageList.Images.Add(SqlObjClass.Contract.ToString(), Contract);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.Credential.ToString(), Credential);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.EventNotification.ToString(), EventNotification);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.FulltextStopList.ToString(), FulltextStopList);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.MessageType.ToString(), MessageType);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.Queue.ToString(), Queue);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.Route.ToString(), Route);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.Service.ToString(), Service);                
                s_sqlObjectsImageList.Images.Add(SqlObjClass.RemoteServiceBinding.ToString(), RemoteServiceBinding);
                s_sqlObjectsImageList.Images.Add(SqlObjClass.SearchPropertyList.ToString(), SearchPropertyList);
                // Index 31, the last built-in entry, giving 32 entries in total; Add places new
                // images from index 32 onward.
                s_sqlObjectsImageList.Images.Add(SqlObjClass.Sequence.ToString(), Sequence);
            }
        }

        /// <summary>
        /// Get image by SqlObjClass
        /// </summary>
        /// <param name="type">SqlObjClass</param>
        /// <returns>Icon represented with <see cref="Image"/> object</returns>
        public static Image GetImageByClass(SqlObjClass type)
        {
            // Returns one of the shared static images, so callers must not dispose or change the
            // returned object, or every other user of that icon is affected.
            Image resultImage;

            // Each case returns the property for the same-named class; the certificate image has
            // no case here.
            switch (type)
            {
                case SqlObjClass.UserDataType:
                    resultImage = DataType;
                    break;
                case SqlObjClass.Default:
                    resultImage = Default;
                    break;
                case SqlObjClass.Function:
                    resultImage = Function;
                    break;
                case SqlObjClass.Procedure:
                    resultImage = Procedure;
                    break;
                case SqlObjClass.Role:
                    resultImage = Role;
                    break;
                case SqlObjClass.ApplicationRole:
                    resultImage = AppRole;
                    break;
                case SqlObjClass.Rule:
                    resultImage = Rule;
                    break;
                case SqlObjClass.Table:
                    resultImage = Table;
                    break;
                case SqlObjClass.Trigger:
                    resultImage = Trigger;
                    break;
                case SqlObjClass.User:
                    resultImage = User;
                    break;
                case SqlObjClass.View:
                    resultImage = View;
                    break;
                case SqlObjClass.DdlTrigger:
                    resultImage = DdlTrigger;
                    break;
                case SqlObjClass.Schema:
                    resultImage = Schema;
                    break;
                case SqlObjClass.Synonym:
                    resultImage = Synonym;
                    break;
                case SqlObjClass.Assembly:
                    resultImage = Assembly;
                    break;
                case SqlObjClass.FulltextCatalog:
                    resultImage = FulltextCatalog;
                    break;
                case SqlObjClass.XmlSchemaCollection:
                    resultImage = XmlSchemaCollection;
                    break;
                case SqlObjClass.PartitionFunction:
                    resultImage = PartitionFunction;
                    break;
                case SqlObjClass.PartitionScheme:
                    resultImage = PartitionScheme;
                    break;
                case SqlObjClass.Contract:
                    resultImage = Contract;
                    break;
                case SqlObjClass.Credential:
                    resultImage = Credential;
                    break;
                case SqlObjClass.EventNotification:
                    resultImage = EventNotification;
                    break;
                case SqlObjClass.FulltextStopList:
                    resultImage = FulltextStopList;
                    break;
                case SqlObjClass.MessageType:
                    resultImage = MessageType;
                    break;
                case SqlObjClass.Queue:
                    resultImage = Queue;
                    break;
                case SqlObjClass.Route:
                    resultImage = Route;
                    break;
                case SqlObjClass.Service:
                    resultImage = Service;
                    break;
                case SqlObjClass.RemoteServiceBinding:
                    resultImage = RemoteServiceBinding;
                    break;
                case SqlObjClass.SearchPropertyList:
                    resultImage = SearchPropertyList;
                    break;
                case SqlObjClass.Sequence:
                    resultImage = Sequence;
                    break;
                default:
                    // Any class without a case, including values outside the enum, gets the
                    // document icon, the same image that sits at index 0 of the list.
                    resultImage = s_documentText;
                    break;
            }

            return resultImage;
        }

        /// <summary>
        /// Get image index by SqlObjClass
        /// </summary>
        /// <param name="type">SqlObjClass</param>
        /// <returns>Icon index in an icon list</returns>
        public static int GetIndexByClass(SqlObjClass type)
        {
            // Indices mirror the insertion order in the static constructor; inserting, removing or
            // reordering an Images.Add call there requires updating these numbers, or controls
            // will show the wrong icon.
            int indexResult;

            switch (type)
            {
                case SqlObjClass.UserDataType:
                    // UserDataType is the second entry added, after the "ObjectFilter" entry at 0,
                    // so it sits at 1.
                    indexResult = 1;
                    break;
                case SqlObjClass.Default:
                    indexResult = 2;
                    break;
                case SqlObjClass.Function:
                    indexResult = 3;
                    break;
                case SqlObjClass.Procedure:
                    indexResult = 4;
                    break;
                case SqlObjClass.Role:
                    indexResult = 5;
                    break;
                case SqlObjClass.ApplicationRole:
                    indexResult = 6;
                    break;
                case SqlObjClass.Rule:
                    indexResult = 7;
                    break;
                case SqlObjClass.Table:
                    indexResult = 8;
                    break;
                case SqlObjClass.Trigger:
                    indexResult = 9;
                    break;
                case SqlObjClass.User:
                    indexResult = 10;
                    break;
                case SqlObjClass.View:
                    indexResult = 11;
                    break;
                case SqlObjClass.DdlTrigger:
                    indexResult = 12;
                    break;
                case SqlObjClass.Schema:
                    indexResult = 13;
                    break;
                case SqlObjClass.Synonym:
                    indexResult = 14;
                    break;
                case SqlObjClass.Assembly:
                    indexResult = 15;
                    break;
                case SqlObjClass.FulltextCatalog:
                    indexResult = 16;
                    break;
                case SqlObjClass.XmlSchemaCollection:
                    indexResult = 17;
                    break;
                case SqlObjClass.PartitionFunction:
                    indexResult = 18;
                    break;
                case SqlObjClass.PartitionScheme:
                    indexResult = 19;
                    break;
                case SqlObjClass.Contract:
                    // 20 is skipped because that position holds the literal "Certificate" entry
                    // added between PartitionScheme and Contract.
                    indexResult = 21;
                    break;
                case SqlObjClass.Credential:
                    indexResult = 22;
                    break;
                case SqlObjClass.EventNotification:
                    indexResult = 23;
                    break;
                case SqlObjClass.FulltextStopList:
                    indexResult = 24;
                    break;
                case SqlObjClass.MessageType:
                    indexResult = 25;
                    break;
                case SqlObjClass.Queue:
                    indexResult = 26;
                    break;
                case SqlObjClass.Route:
                    indexResult = 27;
                    break;
                case SqlObjClass.Service:
                    indexResult = 28;
                    break;
                case SqlObjClass.RemoteServiceBinding:
                    indexResult = 29;
                    break;
                case SqlObjClass.SearchPropertyList:
                    indexResult = 30;
                    break;
                case SqlObjClass.Sequence:
                    indexResult = 31;
                    break;
                default:
                    // 0 is the document icon, so the index and the GetImageByClass result agree
                    // for unlisted classes.
                    indexResult = 0;
                    break;
            }

            return indexResult;
        }
        /// <summary>
        /// Get object class by string
        /// </summary>
        /// <param name="type">Object type</param>
        /// <returns>SqlObjClass for the given string</returns>
        private static SqlObjClass GetClassByString(string type)
        {
            // Matching is exact and case-sensitive against these plural display names; "tables" or
            // "Table" does not match.
            switch (type)
            {
                case "Data types":
                    return SqlObjClass.UserDataType;
                case "Defaults":
                    return SqlObjClass.Default;
                case "Functions":
                    return SqlObjClass.Function;
                case "Procedures":
                    return SqlObjClass.Procedure;
                case "Roles":
                    return SqlObjClass.Role;
                case "Application roles":
                    return SqlObjClass.ApplicationRole;
                case "Rules":
                    return SqlObjClass.Rule;
                case "Tables":
                    return SqlObjClass.Table;
                case "Triggers":
                    return SqlObjClass.Trigger;
                case "Users":
                    return SqlObjClass.User;
                case "Views":
                    return SqlObjClass.View;
                case "DDL triggers":
                    return SqlObjClass.DdlTrigger;
                case "Schemas":
                    return SqlObjClass.Schema;
                case "Synonyms":
                    return SqlObjClass.Synonym;
                case "Assemblies":
                    return SqlObjClass.Assembly;
                case "Fulltext catalogs":
                    return SqlObjClass.FulltextCatalog;
                case "XML schema collections":
                    return SqlObjClass.XmlSchemaCollection;
                case "Partition functions":
                    return SqlObjClass.PartitionFunction;
                case "Partition schemes":
                    return SqlObjClass.PartitionScheme;
                case "Contracts":
                    return SqlObjClass.Contract;
                case "Credentials":
                    return SqlObjClass.Credential;
                case "Event notifications":
                    return SqlObjClass.EventNotification;
                case "Fulltext stoplists":
                    return SqlObjClass.FulltextStopList;
                case "Message types":
                    return SqlObjClass.MessageType;
                case "Queues":
                    return SqlObjClass.Queue;
                case "Routes":
                    return SqlObjClass.Route;
                case "Services":
                    return SqlObjClass.Service;
                case "Remote service bindings":
                    return SqlObjClass.RemoteServiceBinding;
                case "Search property lists":
                    return SqlObjClass.SearchPropertyList;
                case "Sequences":
                    return SqlObjClass.Sequence;
                default:
                    // Unrecognised text, and also null (a string switch sends null to default),
                    // maps to SqlObjClass.Default, so it shows the default-constraint icon at
                    // index 2 rather than the document icon at index 0.
                    return SqlObjClass.Default;
            }
        }

        /// <summary>
        /// Get image index in an icon list by object type
        /// </summary>
        /// <param name="type">Object type</param>
        /// <returns>Image index in an icon list</returns>
        public static int GetIndexByString(string type)
        {
            // Example: "Tables" becomes SqlObjClass.Table, then index 8; "Unknown" becomes
            // SqlObjClass.Default, then index 2.
            return GetIndexByClass(GetClassByString(type));
        }

        /// <summary>
        /// Get image by object type
        /// </summary>
        /// <param name="type">Object type</param>
        /// <returns>Icon represented with <see cref="Image"/> object</returns>
        public static Image GetImageByString(string type)
        {
            // Example: "Views" becomes SqlObjClass.View and returns the view icon; an unmatched
            // string returns the default-constraint icon, not the document icon.
            return GetImageByClass(GetClassByString(type));
        }

        /// <summary>
        /// Add element to the icon list
        /// </summary>
        /// <param name="image">Icon represented with <see cref="Image"/> object</param>
        /// <returns>Index of the new element</returns>
        public static int Add(Image image)
        {
            // Added without a key, so the new image can be reached only by the returned index.
            SqlObjectsImageList.Images.Add(image);
            // The index is the last position after the append, e.g. 32 on the first call, since
            // the constructor fills positions 0 to 31.
            return SqlObjectsImageList.Images.Count - 1;
        }
    }
}
