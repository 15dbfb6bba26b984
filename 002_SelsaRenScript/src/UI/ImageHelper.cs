/*
 * Builds a fixed set of 16- and 32-pixel icons once and hands them out either by enum key or as
 * DevExpress image collections. The private constructor first fills two key-to-bitmap tables in
 * InitImagesHash, then copies them in enum order into ImageList16 and ImageList32, so an image's
 * position in a collection equals the numeric value of its Png16 or Png32 key. The two indexers
 * read the same tables through a second pair of caches and answer EMPTY with a blank bitmap. All
 * of this is reached through Instance, which constructs the object on first use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using DevExpress.Utils;
using SelsaRen.Common.UI;

namespace SelsaRen.Script.UI
{
    /// <summary>
    /// The constructor is private, so Instance is the only way to get an object, and every bitmap
    /// is built during that first construction rather than on demand; an exception thrown while
    /// filling the tables therefore surfaces from the Instance getter.
    /// </summary>
    public class ImageHelper
    {
        #region DLL declarations

        /// <summary>
        /// Win32 call that appends a bitmap, with an optional mask bitmap, to a native image list
        /// handle and reports success as a bool; it works on comctl32 image lists, not on the
        /// DevExpress ImageCollection used by this class.
        /// </summary>
        [DllImport("comctl32.dll")]
        private static extern bool ImageList_Add(
            IntPtr hImageList,
            IntPtr hBitmap,
            IntPtr hMask);

        /// <summary>
        /// Kernel32 block copy of dwcount bytes from source to dest; both pointers must address at
        /// least that many bytes of unmanaged memory.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern bool RtlMoveMemory(
            IntPtr dest, IntPtr source, int dwcount);

        /// <summary>
        /// Creates a device-independent bitmap described by pbmi and returns its handle, or zero on
        /// failure, and sets ppvBits to the pixel memory, which belongs to the bitmap and is
        /// released with its handle.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateDIBSection(
            IntPtr hdc,
            [In, MarshalAs(UnmanagedType.LPStruct)]
            BITMAPINFO pbmi,
            uint iUsage,
            out IntPtr ppvBits,
            IntPtr hSection,
            uint dwOffset);

        /// <summary>
        /// Managed mirror of the Win32 bitmap info header followed by one color-table slot;
        /// sequential layout keeps the fields in declared order for marshaling, and being a class
        /// it is passed by reference, which the LPStruct parameter of CreateDIBSection expects.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        class BITMAPINFO
        {
            /// <summary>
            /// Size in bytes of the header part, which Windows reads to tell which header layout
            /// follows; it must be set before the object is passed in.
            /// </summary>
            public int biSize;
            public int biWidth;
            /// <summary>
            /// Positive values describe a bottom-up bitmap whose first row in memory is the bottom
            /// row; negative values describe a top-down one.
            /// </summary>
            public int biHeight;
            public short biPlanes;
            /// <summary>
            /// Bits per pixel; together with width and height it fixes how many bytes the pixel
            /// memory returned through ppvBits spans.
            /// </summary>
            public short biBitCount;
            public int biCompression;
            public int biSizeImage;
            public int biXPelsPerMeter;
            public int biYPelsPerMeter;
            public int biClrUsed;
            public int biClrImportant;
            /// <summary>
            /// Occupies the first color-table entry that follows the header in the native
            /// structure.
            /// </summary>
            public int colors;
        }

        #endregion

        /// <summary>
        /// Keys for the 16-pixel set. Values are consecutive from zero and double as positions in
        /// ImageList16, so inserting a member shifts the position of every later one. Each member
        /// needs its own Add in InitImagesHash: the constructor walks positions 0 to imgRes16.Count
        /// - 1, so a member without an entry shortens that walk and the last position is never
        /// filled.
        /// </summary>
        public enum Png16
        {
            APPLICATION = 0,
            ARROW_LEFT_TO_RIGHT,
            ARROW_RIGHT_TO_LEFT,
            AUDIT_RETRIEVE_FILE,
            AUDIT_SAVE_FILE,
            AUTOSIZE,
            CALENDAR,
            CHECK,
            CHECK_ALL,
            CHECK_BLUE,
            CHECK_SELECTED,
            CHECK_UNDEFINED,
            CLOCK,
            COLLAPSE_ALL,
            COLUMN,
            COPY,
            CSHARP,
            DATABASE,
            DATABASE_BACKUP,
            DATABASE_SC,
            DATABASE_SNAPSHOT,
            DEFAULTS,
            DELETE,
            DIFF_EQUAL,
            DIFF_MASTER,
            DIFF_MASTER_SQUARE,
            DIFF_NO_EQUAL,
            DIFF_TARGET,
            DIFF_TARGET_SQUARE,
            DOWN,
            EDIT_PROJECT,
            EXCEL_EXPORT,
            EXPAND_ALL,
            EXTENDED_PROPERTY,
            EXPORT,
            FILE_IMPORT,
            FILE_EXPORT,
            FILTER_CLEAR,
            FILTER_EDIT,
            FILTER_EXPORT,
            FILTER_NORMAL,
            FILTER_OPEN,
            FOREIGN_KEY,
            FOLDER_CLOSED,
            FOLDER_OPEN,
            GRID_CENTERED,
            GRID_GROUP,
            GRID_LEFT_ALIGNED,
            GROUP_BY,
            HTML_EXPORT,
            HTML,
            INDEX,
            INFORMATION,
            NEW_PROJECT,
            NEXT,
            OBJECT_ASSEMBLY,
            OBJECT_CONTRACT,
            OBJECT_CREDENTIAL,
            OBJECT_DATATYPE,
            OBJECT_DDL_TRIGGER,
            OBJECT_DEFAULT,
            OBJECT_EVENT_NOTIFY,
            OBJECT_EXTERNAL_DATA_SOURCE,
            OBJECT_EXTERNAL_FILE_FORMAT,
            OBJECT_FILTER,
            OBJECT_FULLTEXT_CATALOG,
            OBJECT_FULLTEXT_STOPLIST,
            OBJECT_FUNCTION,
            OBJECT_MESSAGE_TYPE,
            OBJECT_PARTITION_FUNCTION,
            OBJECT_PARTITION_SCHEME,
            OBJECT_PROCEDURE,
            OBJECT_QUEUE,
            OBJECT_REMOTE_SERVICE_BINDING,
            OBJECT_ROLE,
            OBJECT_ROUTE,
            OBJECT_RULE,
            OBJECT_SCHEMA,
            OBJECT_SEARCH_PROPERTY_LIST,
            OBJECT_SEQUENCE,
            OBJECT_SERVICE,
            OBJECT_SYNONYM,
            OBJECT_TABLE,
            OBJECT_TRIGGER,
            OBJECT_VIEW,
            OBJECT_USER,
            OBJECT_XML_SCHEMA_COLLECTION,
            PACKAGE,
            PACKAGE_ELEMENT,
            PACKAGE_PROPERTY,
            PERMISSION,
            PREVIOUS,
            PRIMARY_KEY,
            PLUS_GREEN,
            PLUS_GREY,
            QUESTION,
            REFRESH,
            RUN,
            SAVE,
            SAVE_AS,
            SCRIPT,
            SCRIPT_ALTER,
            SCRIPT_DELETE,
            SCRIPT_DDL,
            SCRIPT_INSERT,
            SELECT_ALL,
            SERVER,
            SETTINGS,
            SETUP_DEFAULTS,
            SINGLE_PROJECT,
            SORT,
            SSIS_NEW,
            STAR,
            STATISTICS,
            TOOLTIP,
            UNCHECK_ALL,
            UNCHECK_SELECTED,
            UNGROUP,
            UNIQUE,
            UP,
            USER_SETTINGS,
            VERSION,
            WARNING_RED,
            WARNING_YELLOW,
            XML_EXPORT,
            /// <summary>
            /// The Png16 indexer returns a new blank 16-pixel bitmap for this key, while
            /// ImageList16 holds the table entry added for it in InitImagesHash.
            /// </summary>
            EMPTY
        }

        /// <summary>
        /// Keys for the 32-pixel set, under the same rules as Png16: consecutive from zero,
        /// positions in ImageList32, and one Add per member in InitImagesHash.
        /// </summary>
        public enum Png32
        {
            ACTIVATE = 0,
            ARROW_LEFT_TO_RIGHT,
            ARROW_RIGHT_TO_LEFT,
            AUTOSIZE,
            BATCH,
            DATA_COMPARE,
            DATABASE_BACKUP,
            DATABASE_COPY,
            DATABASE,
            DATABASE_SC,
            DATABASE_SNAPSHOT,
            DEPENDENCIES,
            DIFFERENT,
            EDIT_PROJECT,
            EXPORT,
            EXPORT_TO_DATABASE,
            EXPORT_DATASOURCE,
            EXPORT_TO_CSV,
            EXPORT_TO_EXCEL,
            EXPORT_TO_HTML,
            EXPORT_TO_SCRIPT,
            EXPORT_TO_XML,
            FILTER,
            FOLDER_CLOSE,
            FOLDER_OPEN,
            GRID_CENTERED,
            GRID_LEFT_ALIGNED,
            GROUP_BY,
            GROUP_BY_DIFF_TYPE,
            GROUP_BY_TYPE,
            HTML,
            MANAGE_DATA,
            NEW_PROJECT,
            NO_GROUPING,
            OPTIONS,
            OWNER_MAPPING,
            PACKAGE,
            REFRESH,
            REVERSE,
            ROW_FILTER,
            RUN,
            SAVE,
            SAVE_AS,
            SORT,
            SSIS_NEW,
            SUMMARIES_AND_WARNINGS,
            SWAP,
            TABLE,
            /// <summary>
            /// Answered by the Png32 indexer with a blank 32-pixel bitmap; ImageList32 holds the
            /// table entry at this position instead.
            /// </summary>
            EMPTY
        }
 
        /// <summary>
        /// Source bitmaps per key, filled once by InitImagesHash; with the current tables each
        /// Png16 member has exactly one entry, since Add would throw on a repeat and the number of
        /// Adds equals the number of members.
        /// </summary>
        private readonly Dictionary<Png16, Bitmap> imgRes16 = new Dictionary<Png16, Bitmap>();
        private readonly Dictionary<Png32, Bitmap> imgRes32 = new Dictionary<Png32, Bitmap>();
        /// <summary>
        /// Indexer caches, kept apart from the source tables because EMPTY resolves to a blank
        /// bitmap here and because a key with no source entry is stored as null, so repeated
        /// lookups of it skip the table search.
        /// </summary>
        private readonly Dictionary<Png16, Image> imgHash16 = new Dictionary<Png16, Image>();
        private readonly Dictionary<Png32, Image> imgHash32 = new Dictionary<Png32, Image>();
        /// <summary>
        /// Collections handed to DevExpress controls; the constructor fills them so that position i
        /// holds the image for enum value i.
        /// </summary>
        private readonly ImageCollection iml16 = new ImageCollection();
        private readonly ImageCollection iml32 = new ImageCollection();

        private ImageHelper()
        {
            // Must run first: the loops below take their length from imgRes16.Count and
            // imgRes32.Count, which are zero until the tables are filled.
            InitImagesHash();
            //create dummy ImageList
            iml16.IsDpiAware = DefaultBoolean.True;
            // Fixed 16x16 cell size for every image added to this collection.
            iml16.ImageSize = new Size(16, 16);
            // Walks positions 0 to Count - 1 and casts each to Png16, relying on the enum being
            // consecutive from zero; for example, position 3 becomes AUDIT_RETRIEVE_FILE, so that
            // key's bitmap lands at index 3.
            for (int i = 0; i < imgRes16.Count; i++)
            {
                Png16 index = (Png16)i;
                Bitmap bitmap = null;
                // With the current table every position is present; the blank-image branch fills a
                // gap so that the keys after it keep their positions.
                if (imgRes16.ContainsKey(index))
                {
                    bitmap = imgRes16[index];
                    iml16.Images.Add(bitmap);
                }
                else
                    iml16.Images.Add(CreateEmptyImage(16));
            }

            // Same construction as above for the 32-pixel set, position i holding Png32 value i;
            // for example, position 8 is DATABASE, after ACTIVATE through DATABASE_COPY at 0 to 7.
            iml32.IsDpiAware = DefaultBoolean.True;
            iml32.ImageSize = new Size(32, 32);
            for (int i = 0; i < imgRes32.Count; i++)
            {
                Png32 index = (Png32)i;
                Bitmap bitmap = null;
                if (imgRes32.ContainsKey(index))
                {
                    bitmap = imgRes32[index];
                    iml32.Images.Add(bitmap);
                }
                else
                    iml32.Images.Add(CreateEmptyImage(32));
            }
        }

        /// <summary>
        /// Returns a new square 32-bit ARGB bitmap on every call; a new GDI+ bitmap of this format
        /// starts fully transparent, so it fills a slot without drawing anything. The caller owns
        /// the result.
        /// </summary>
        private static Bitmap CreateEmptyImage(int size)
        {
            return new Bitmap(size, size, PixelFormat.Format32bppArgb);
        }

        /// <summary>
        /// Both properties return the same collection instances on every read, so a change made by
        /// one caller is seen by every control bound to them.
        /// </summary>
        public ImageCollection ImageList16 { get { return iml16; } }
        public ImageCollection ImageList32 { get { return iml32; } }

        /// <summary>
        /// Resolves a key once and caches the answer: EMPTY yields a new blank 32-pixel bitmap, a
        /// key present in imgRes32 yields that table bitmap, and any other value, such as an int
        /// outside the enum's range cast to Png32, yields null. Later calls return the cached
        /// object, so every caller receives the same Image instance for a given key and shares it
        /// with the others.
        /// </summary>
        public Image this[Png32 index]
        {
            get
            {
                Image bitmap = null;
                if (!imgHash32.ContainsKey(index))
                {
                    if (Png32.EMPTY == index)
                        bitmap = CreateEmptyImage(32);
                    else if (imgRes32.ContainsKey(index))
                        bitmap = imgRes32[index];
                    // Stored even when null, so a miss is remembered and the table is not searched
                    // again for that key.
                    imgHash32[index] = bitmap;
                }
                else
                    bitmap = imgHash32[index];
                return bitmap;
            }
        }

        /// <summary>
        /// Same lookup-and-cache rule as the Png32 indexer, against imgRes16 and imgHash16; for
        /// EMPTY it returns a blank bitmap, not the icon stored for EMPTY in imgRes16 and
        /// ImageList16.
        /// </summary>
        public Image this[Png16 index]
        {
            get
            {
                Image bitmap = null;
                if (!imgHash16.ContainsKey(index))
                {
                    if (Png16.EMPTY == index)
                        bitmap = CreateEmptyImage(16);
                    else if (imgRes16.ContainsKey(index))
                        bitmap = imgRes16[index];
                    imgHash16[index] = bitmap;
                }
                else
                    bitmap = imgHash16[index];
                return bitmap;
            }
        }

        /// <summary>
        /// Set on the first read of Instance and kept from then on; no other member assigns it.
        /// </summary>
        private static ImageHelper instance = null;

        public static ImageHelper Instance
        {
            get
            {
                // Lazy creation: nothing, including the DevExpress collections and every icon
                // bitmap, is built until this check first finds null.
                if (instance == null)
                {
                    instance = new ImageHelper();
                }
                return instance;
            }
        }

        /// <summary>
        /// Fills both tables with one Add per enum member. Dictionary.Add throws ArgumentException
        /// on a repeated key, so listing a key twice makes construction, and with it Instance,
        /// fail. The order of the Adds does not affect collection positions, because the
        /// constructor fetches each entry by key. Several keys reuse one source icon, for example
        /// DIFF_MASTER and ARROW_RIGHT_TO_LEFT, and SETTINGS and OBJECT_SERVICE.
        /// </summary>
        private void InitImagesHash()
        {
            imgRes16.Add(Png16.APPLICATION, IconsExtensions.Small(Icons.DatabaseRadiusActive));
            imgRes16.Add(Png16.ARROW_LEFT_TO_RIGHT, IconsExtensions.Small(Icons.ArrowLeftRight));
            imgRes16.Add(Png16.ARROW_RIGHT_TO_LEFT, IconsExtensions.Small(Icons.ArrowRightLeft));
            // Passes an overlay and a dock position along with the base icon; the same
            // three-argument form appears for AUDIT_SAVE_FILE, CHECK_BLUE and Png32.MANAGE_DATA.
            imgRes16.Add(Png16.AUDIT_RETRIEVE_FILE, IconsExtensions.Small(Icons.FolderClosed, Overlays.Database, OverlayDock.BottomLeft));
            imgRes16.Add(Png16.AUDIT_SAVE_FILE, IconsExtensions.Small(Icons.Save2, Overlays.Database, OverlayDock.BottomLeft));
            imgRes16.Add(Png16.AUTOSIZE, IconsExtensions.Small(Icons.ArrowsVertical));
            imgRes16.Add(Png16.CALENDAR, IconsExtensions.Small(Icons.Calendar));
            imgRes16.Add(Png16.CHECK, IconsExtensions.Small(Icons.Check));
            imgRes16.Add(Png16.CHECK_ALL, IconsExtensions.Small(Icons.CheckboxCheckAll));
            imgRes16.Add(Png16.CHECK_BLUE, IconsExtensions.Small(Icons.CheckboxUnchecked, Overlays.Check, OverlayDock.Center));
            imgRes16.Add(Png16.CHECK_SELECTED, IconsExtensions.Small(Icons.CheckboxChecked));
            imgRes16.Add(Png16.CHECK_UNDEFINED, IconsExtensions.Small(Icons.CheckboxSomething));
            imgRes16.Add(Png16.CLOCK, IconsExtensions.Small(Icons.Clock4));
            imgRes16.Add(Png16.COLLAPSE_ALL, IconsExtensions.Small(Icons.Collapse));
            imgRes16.Add(Png16.COLUMN, IconsExtensions.Small(Icons.ColumnAdd));
            imgRes16.Add(Png16.COPY, IconsExtensions.Small(Icons.Copy));
            imgRes16.Add(Png16.CSHARP, IconsExtensions.Small(Icons.CSharp));
            imgRes16.Add(Png16.DATABASE, IconsExtensions.Small(Icons.Database5));
            imgRes16.Add(Png16.DATABASE_BACKUP, IconsExtensions.Small(Icons.DatabaseBackup));
            imgRes16.Add(Png16.DATABASE_SC, IconsExtensions.Small(Icons.DatabaseSource));
            imgRes16.Add(Png16.DATABASE_SNAPSHOT, IconsExtensions.Small(Icons.DatabaseSnapshot));
            imgRes16.Add(Png16.DEFAULTS, IconsExtensions.Small(Icons.DefaultFormatting));
            imgRes16.Add(Png16.DELETE, IconsExtensions.Small(Icons.Delete));
            imgRes16.Add(Png16.DIFF_EQUAL, IconsExtensions.Small(Icons.DiffersEqual));
            imgRes16.Add(Png16.DIFF_MASTER, IconsExtensions.Small(Icons.ArrowRightLeft));
            imgRes16.Add(Png16.DIFF_MASTER_SQUARE, IconsExtensions.Small(Icons.ArrowRightLeft3));
            imgRes16.Add(Png16.DIFF_NO_EQUAL, IconsExtensions.Small(Icons.Differs));
            imgRes16.Add(Png16.DIFF_TARGET, IconsExtensions.Small(Icons.ArrowLeftRight));
            imgRes16.Add(Png16.DIFF_TARGET_SQUARE, IconsExtensions.Small(Icons.ArrowLeftRight3));
            imgRes16.Add(Png16.DOWN, IconsExtensions.Small(Icons.GoDown));
            imgRes16.Add(Png16.EDIT_PROJECT, IconsExtensions.Small(Icons.BlockAddActive));
            imgRes16.Add(Png16.EXCEL_EXPORT, IconsExtensions.Small(Icons.ExportToXLSActive));
            imgRes16.Add(Png16.EXPAND_ALL, IconsExtensions.Small(Icons.Expand));
            imgRes16.Add(Png16.EXTENDED_PROPERTY, IconsExtensions.Small(Icons.CommentGroup));
            imgRes16.Add(Png16.EXPORT, IconsExtensions.Small(Icons.ExportActive));
            imgRes16.Add(Png16.FILE_IMPORT, IconsExtensions.Small(Icons.ImportFileActive));
            imgRes16.Add(Png16.FILE_EXPORT, IconsExtensions.Small(Icons.ImportFile));
            imgRes16.Add(Png16.FILTER_CLEAR, IconsExtensions.Small(Icons.FilterReset));
            imgRes16.Add(Png16.FILTER_EDIT, IconsExtensions.Small(Icons.FilterEdit));
            imgRes16.Add(Png16.FILTER_EXPORT, IconsExtensions.Small(Icons.FilterExport));
            imgRes16.Add(Png16.FILTER_NORMAL, IconsExtensions.Small(Icons.Filter));
            imgRes16.Add(Png16.FILTER_OPEN, IconsExtensions.Small(Icons.FilterFileImport));
            imgRes16.Add(Png16.FOREIGN_KEY, IconsExtensions.Small(Icons.PrimaryKeyLink));
            imgRes16.Add(Png16.FOLDER_CLOSED, IconsExtensions.Small(Icons.FolderClosed));
            imgRes16.Add(Png16.FOLDER_OPEN, IconsExtensions.Small(Icons.FolderOpened));
            imgRes16.Add(Png16.GRID_CENTERED, IconsExtensions.Small(Icons.FormatTextAlignCenter));
            imgRes16.Add(Png16.GRID_GROUP, IconsExtensions.Small(Icons.GridGroups));
            imgRes16.Add(Png16.GRID_LEFT_ALIGNED, IconsExtensions.Small(Icons.FormatTextAlignLeft));
            imgRes16.Add(Png16.GROUP_BY, IconsExtensions.Small(Icons.GridGroups));
            imgRes16.Add(Png16.HTML_EXPORT, IconsExtensions.Small(Icons.Html1));
            imgRes16.Add(Png16.HTML, IconsExtensions.Small(Icons.HtmlFile1));
            imgRes16.Add(Png16.INDEX, IconsExtensions.Small(Icons.Index));
            imgRes16.Add(Png16.INFORMATION, IconsExtensions.Small(Icons.Information));
            imgRes16.Add(Png16.NEW_PROJECT, IconsExtensions.Small(Icons.BlockAdd2));
            imgRes16.Add(Png16.NEXT, IconsExtensions.Small(Icons.GoNext));
            imgRes16.Add(Png16.OBJECT_ASSEMBLY, IconsExtensions.Small(Icons.AssemblyFile));
            imgRes16.Add(Png16.OBJECT_CONTRACT, IconsExtensions.Small(Icons.Contract));
            imgRes16.Add(Png16.OBJECT_CREDENTIAL, IconsExtensions.Small(Icons.Credentials));
            imgRes16.Add(Png16.OBJECT_DATATYPE, IconsExtensions.Small(Icons.RecipientDataTypeMapping));
            imgRes16.Add(Png16.OBJECT_DDL_TRIGGER, IconsExtensions.Small(Icons.DdlTrigger));
            imgRes16.Add(Png16.OBJECT_DEFAULT, IconsExtensions.Small(Icons.DataTypeDefault));
            imgRes16.Add(Png16.OBJECT_EVENT_NOTIFY, IconsExtensions.Small(Icons.DdlTriggerBlock));
            imgRes16.Add(Png16.OBJECT_EXTERNAL_DATA_SOURCE, IconsExtensions.Small(Icons.Communications));
            imgRes16.Add(Png16.OBJECT_EXTERNAL_FILE_FORMAT, IconsExtensions.Small(Icons.CommentFlagsArrowLeft));
            imgRes16.Add(Png16.OBJECT_FILTER, IconsExtensions.Small(Icons.TableFilter));
            imgRes16.Add(Png16.OBJECT_FULLTEXT_CATALOG, IconsExtensions.Small(Icons.TextTable));
            imgRes16.Add(Png16.OBJECT_FULLTEXT_STOPLIST, IconsExtensions.Small(Icons.TextInput));
            imgRes16.Add(Png16.OBJECT_FUNCTION, IconsExtensions.Small(Icons.Function));
            imgRes16.Add(Png16.OBJECT_MESSAGE_TYPE, IconsExtensions.Small(Icons.MessageIcon));
            imgRes16.Add(Png16.OBJECT_PARTITION_FUNCTION, IconsExtensions.Small(Icons.PartitionFunction));
            imgRes16.Add(Png16.OBJECT_PARTITION_SCHEME, IconsExtensions.Small(Icons.PartitionCurrentDate));
            imgRes16.Add(Png16.OBJECT_PROCEDURE, IconsExtensions.Small(Icons.Procedure));
            imgRes16.Add(Png16.OBJECT_QUEUE, IconsExtensions.Small(Icons.Cube3));
            imgRes16.Add(Png16.OBJECT_REMOTE_SERVICE_BINDING, IconsExtensions.Small(Icons.RelationManyToMany));
            imgRes16.Add(Png16.OBJECT_ROLE, IconsExtensions.Small(Icons.Roles));
            imgRes16.Add(Png16.OBJECT_ROUTE, IconsExtensions.Small(Icons.RouteMap2));
            imgRes16.Add(Png16.OBJECT_RULE, IconsExtensions.Small(Icons.Rule));
            imgRes16.Add(Png16.OBJECT_SCHEMA, IconsExtensions.Small(Icons.SchemaGroup));
            imgRes16.Add(Png16.OBJECT_SEARCH_PROPERTY_LIST, IconsExtensions.Small(Icons.DictionaryGroup));
            imgRes16.Add(Png16.OBJECT_SEQUENCE, IconsExtensions.Small(Icons.Sequence));
            imgRes16.Add(Png16.OBJECT_SERVICE, IconsExtensions.Small(Icons.Cog2));
            imgRes16.Add(Png16.OBJECT_SYNONYM, IconsExtensions.Small(Icons.Synonym));
            imgRes16.Add(Png16.OBJECT_TABLE, IconsExtensions.Small(Icons.Table));
            imgRes16.Add(Png16.OBJECT_TRIGGER, IconsExtensions.Small(Icons.Trigger));
            imgRes16.Add(Png16.OBJECT_VIEW, IconsExtensions.Small(Icons.InternetSharedFolder));
            imgRes16.Add(Png16.OBJECT_USER, IconsExtensions.Small(Icons.User));
            imgRes16.Add(Png16.OBJECT_XML_SCHEMA_COLLECTION, IconsExtensions.Small(Icons.XMLSchemaCollection2));
            imgRes16.Add(Png16.PACKAGE, IconsExtensions.Small(Icons.DataSourceViewTable));
            imgRes16.Add(Png16.PACKAGE_ELEMENT, IconsExtensions.Small(Icons.ElementGroup));
            imgRes16.Add(Png16.PACKAGE_PROPERTY, IconsExtensions.Small(Icons.PropertyGroup));
            imgRes16.Add(Png16.PERMISSION, IconsExtensions.Small(Icons.Permission));
            imgRes16.Add(Png16.PREVIOUS, IconsExtensions.Small(Icons.GoPrevious));
            imgRes16.Add(Png16.PRIMARY_KEY, IconsExtensions.Small(Icons.PrimaryKey));
            imgRes16.Add(Png16.PLUS_GREEN, IconsExtensions.Small(Icons.BadgeAdd));
            imgRes16.Add(Png16.PLUS_GREY, IconsExtensions.Small(Icons.BadgeAdd2));
            imgRes16.Add(Png16.QUESTION, IconsExtensions.Small(Icons.CheckboxSomething));
            imgRes16.Add(Png16.REFRESH, IconsExtensions.Small(Icons.Reset));
            imgRes16.Add(Png16.RUN, IconsExtensions.Small(Icons.TaskRun));
            imgRes16.Add(Png16.SAVE, IconsExtensions.Small(Icons.Save2));
            imgRes16.Add(Png16.SAVE_AS, IconsExtensions.Small(Icons.SaveAll));
            imgRes16.Add(Png16.SCRIPT, IconsExtensions.Small(Icons.Script));
            imgRes16.Add(Png16.SCRIPT_ALTER, IconsExtensions.Small(Icons.ScriptAlter));
            imgRes16.Add(Png16.SCRIPT_DELETE, IconsExtensions.Small(Icons.ScriptDelete));
            imgRes16.Add(Png16.SCRIPT_DDL, IconsExtensions.Small(Icons.ScriptDdl));
            imgRes16.Add(Png16.SCRIPT_INSERT, IconsExtensions.Small(Icons.ScriptInsert));
            imgRes16.Add(Png16.SELECT_ALL, IconsExtensions.Small(Icons.SelectAll));
            imgRes16.Add(Png16.SERVER, IconsExtensions.Small(Icons.DatabaseLinked));
            imgRes16.Add(Png16.SETTINGS, IconsExtensions.Small(Icons.Cog2));
            imgRes16.Add(Png16.SETUP_DEFAULTS, IconsExtensions.Small(Icons.CommandList));
            imgRes16.Add(Png16.SINGLE_PROJECT, IconsExtensions.Small(Icons.Separate));
            imgRes16.Add(Png16.SORT, IconsExtensions.Small(Icons.FilterSortAsc));
            imgRes16.Add(Png16.SSIS_NEW, IconsExtensions.Small(Icons.Package));
            imgRes16.Add(Png16.STAR, IconsExtensions.Small(Icons.Star2));
            imgRes16.Add(Png16.STATISTICS, IconsExtensions.Small(Icons.ChartPie));
            imgRes16.Add(Png16.TOOLTIP, IconsExtensions.Small(Icons.Tooltip));
            imgRes16.Add(Png16.UNCHECK_ALL, IconsExtensions.Small(Icons.CheckboxDeselectAll));
            imgRes16.Add(Png16.UNCHECK_SELECTED, IconsExtensions.Small(Icons.CheckboxUnchecked));
            imgRes16.Add(Png16.UNGROUP, IconsExtensions.Small(Icons.GridUnGroupedRows));
            imgRes16.Add(Png16.UNIQUE, IconsExtensions.Small(Icons.Unique));
            imgRes16.Add(Png16.UP, IconsExtensions.Small(Icons.GoUp));
            imgRes16.Add(Png16.USER_SETTINGS, IconsExtensions.Small(Icons.CogHeart));
            imgRes16.Add(Png16.VERSION, IconsExtensions.Small(Icons.Version));
            imgRes16.Add(Png16.WARNING_RED, IconsExtensions.Small(Icons.HazardousRed));
            imgRes16.Add(Png16.WARNING_YELLOW, IconsExtensions.Small(Icons.HazardousYellow));
            imgRes16.Add(Png16.XML_EXPORT, IconsExtensions.Small(Icons.XML));
            // This entry fills the EMPTY slot of ImageList16 and keeps the table complete for the
            // constructor's walk; the Png16 indexer does not return it and answers EMPTY with a
            // blank bitmap.
            imgRes16.Add(Png16.EMPTY, IconsExtensions.Small(Icons.XML));


            // Large set, filled under the same rules as the small one. REVERSE and DIFFERENT share
            // one source icon, as do SSIS_NEW here and in the small table.
            imgRes32.Add(Png32.ACTIVATE, IconsExtensions.Large(Icons.Activate));
            imgRes32.Add(Png32.ARROW_LEFT_TO_RIGHT, IconsExtensions.Large(Icons.ArrowLeftRight));
            imgRes32.Add(Png32.ARROW_RIGHT_TO_LEFT, IconsExtensions.Large(Icons.ArrowRightLeft));
            imgRes32.Add(Png32.AUTOSIZE, IconsExtensions.Large(Icons.ArrowsVertical));
            imgRes32.Add(Png32.BATCH, IconsExtensions.Large(Icons.BatchScript));
            imgRes32.Add(Png32.DATA_COMPARE, IconsExtensions.Large(Icons.DataType));
            imgRes32.Add(Png32.DATABASE_BACKUP, IconsExtensions.Large(Icons.DatabaseBackup));
            imgRes32.Add(Png32.DATABASE_COPY, IconsExtensions.Large(Icons.DatabaseCopy));
            imgRes32.Add(Png32.DATABASE, IconsExtensions.Large(Icons.Database5));
            imgRes32.Add(Png32.DATABASE_SC, IconsExtensions.Large(Icons.DatabaseSource));
            imgRes32.Add(Png32.DATABASE_SNAPSHOT, IconsExtensions.Large(Icons.DatabaseSnapshot));
            imgRes32.Add(Png32.DEPENDENCIES, IconsExtensions.Large(Icons.Dependencies));
            imgRes32.Add(Png32.DIFFERENT, IconsExtensions.Large(Icons.Differs));
            imgRes32.Add(Png32.EDIT_PROJECT, IconsExtensions.Large(Icons.BlockAddActive));
            imgRes32.Add(Png32.EXPORT, IconsExtensions.Large(Icons.ExportActive));
            imgRes32.Add(Png32.EXPORT_TO_DATABASE, IconsExtensions.Large(Icons.DatabaseExport));
            imgRes32.Add(Png32.EXPORT_DATASOURCE, IconsExtensions.Large(Icons.ImportFile));
            imgRes32.Add(Png32.EXPORT_TO_CSV, IconsExtensions.Large(Icons.Csv3));
            imgRes32.Add(Png32.EXPORT_TO_EXCEL, IconsExtensions.Large(Icons.ExportToXLSActive));
            imgRes32.Add(Png32.EXPORT_TO_HTML, IconsExtensions.Large(Icons.Html1));
            imgRes32.Add(Png32.EXPORT_TO_SCRIPT, IconsExtensions.Large(Icons.ScriptExport));
            imgRes32.Add(Png32.EXPORT_TO_XML, IconsExtensions.Large(Icons.XML));
            imgRes32.Add(Png32.FILTER, IconsExtensions.Large(Icons.Filter));
            imgRes32.Add(Png32.FOLDER_CLOSE, IconsExtensions.Large(Icons.FolderClosed));
            imgRes32.Add(Png32.FOLDER_OPEN, IconsExtensions.Large(Icons.FolderOpened));
            imgRes32.Add(Png32.GRID_CENTERED, IconsExtensions.Large(Icons.FormatTextAlignCenter));
            imgRes32.Add(Png32.GRID_LEFT_ALIGNED, IconsExtensions.Large(Icons.FormatTextAlignLeft));
            imgRes32.Add(Png32.GROUP_BY, IconsExtensions.Large(Icons.GridGroups));
            imgRes32.Add(Png32.GROUP_BY_DIFF_TYPE, IconsExtensions.Large(Icons.GridGroupsByCondition));
            imgRes32.Add(Png32.GROUP_BY_TYPE, IconsExtensions.Large(Icons.GridGroupsByGroupSummary));
            imgRes32.Add(Png32.HTML, IconsExtensions.Large(Icons.HtmlFile1));
            imgRes32.Add(Png32.MANAGE_DATA, IconsExtensions.Large(Icons.FolderClosed, Overlays.Database, OverlayDock.BottomLeft));
            imgRes32.Add(Png32.NEW_PROJECT, IconsExtensions.Large(Icons.BlockAdd2));
            imgRes32.Add(Png32.NO_GROUPING, IconsExtensions.Large(Icons.GridUnGroupedRows));
            imgRes32.Add(Png32.OPTIONS, IconsExtensions.Large(Icons.Properties));
            imgRes32.Add(Png32.OWNER_MAPPING, IconsExtensions.Large(Icons.UserRelation));
            imgRes32.Add(Png32.PACKAGE, IconsExtensions.Large(Icons.Packages));
            imgRes32.Add(Png32.REFRESH, IconsExtensions.Large(Icons.Reset));
            imgRes32.Add(Png32.REVERSE, IconsExtensions.Large(Icons.Differs));
            imgRes32.Add(Png32.ROW_FILTER, IconsExtensions.Large(Icons.TableFilter));
            imgRes32.Add(Png32.RUN, IconsExtensions.Large(Icons.TaskRun));
            imgRes32.Add(Png32.SAVE, IconsExtensions.Large(Icons.Save2));
            imgRes32.Add(Png32.SAVE_AS, IconsExtensions.Large(Icons.SaveAll));
            imgRes32.Add(Png32.SORT, IconsExtensions.Large(Icons.FilterSortAsc));
            imgRes32.Add(Png32.SSIS_NEW, IconsExtensions.Large(Icons.Package));
            imgRes32.Add(Png32.SUMMARIES_AND_WARNINGS, IconsExtensions.Large(Icons.DataSource));
            imgRes32.Add(Png32.SWAP, IconsExtensions.Large(Icons.Swap2));
            imgRes32.Add(Png32.TABLE, IconsExtensions.Large(Icons.Table));
            // Added through IconsExtensions.Small, unlike the other entries of this table; this
            // keeps the table complete for ImageList32's last position, and the Png32 indexer
            // answers EMPTY with a blank bitmap instead.
            imgRes32.Add(Png32.EMPTY, IconsExtensions.Small(Icons.XML));
        }
    }
}
