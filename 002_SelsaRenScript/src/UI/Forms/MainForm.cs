/*
 * Main ribbon window state, declared with no code that reads or assigns it. It holds a static slot
 * for one MainForm, help-page and settings-key constants, process and grid-mode flags, two
 * progress dialogs, and the DevExpress ribbon, menu, status-bar, docking and tab controls. Nothing
 * here gives a field an initializer, so every bool starts false, every reference null, the counter
 * zero, and the two enum fields start at their zero-valued member.
 */
namespace SelsaRen.Script.UI.Forms
{
  internal partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
  {
    #region Static fields

    /// <summary>
    /// Being static, this slot is shared by every MainForm object rather than held per window, and
    /// it is null until something assigns it.
    /// </summary>
    private static MainForm s_instance;

    #endregion

    #region Constants

    /// <summary>
    /// Help topic page name held as a private const, so its text is substituted wherever this class
    /// uses it.
    /// </summary>
    private const string HELP_STRUCTURE_MAIN = "Main_Grid.htm";
    /// <summary>
    /// Second help topic page name; like the first, it is plain text and nothing checks that the
    /// page exists.
    /// </summary>
    private const string HELP_DATA_MAIN = "Data_Mode_Main_Grid.htm";
    /// <summary>
    /// Key text; editing it changes the key itself, so anything that looks up the old text would no
    /// longer match.
    /// </summary>
    private const string FILE_RECENT_PROJECT = "FileRecentProject";
    /// <summary>
    /// Held as text, not a number, so any comparison against it is a string comparison.
    /// </summary>
    private const string ZERO = "0";
    /// <summary>
    /// Also text, with a space after the sign; a string compared against it must match that spacing
    /// exactly.
    /// </summary>
    private const string GZERO = "> 0";

    #endregion

    #region Fields

    /// <summary>
    /// Typed as IContainer and null until assigned, so code that walks it has to allow for null.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private bool m_checkedDbsMode;
    private bool m_controllerExec;
    private System.Xml.XmlElement m_dp;
    private bool m_fieldExists;
    private bool m_gridLayoutLoadMode;
    private bool m_isDbRefresh;
    private bool m_isEditDataGrid;
    private bool m_isProcessOk;
    private bool m_isStartWithProject;
    private bool m_isVerbose;
    private bool m_lazyLoadMode;
    /// <summary>
    /// Thread for lazy loading. The m_needCancelLazyLoad, m_needLazyLoadMetadata and
    /// m_needUpdateAfterLazyLoad flags below are plain bools with no locking shown.
    /// </summary>
    private System.Threading.Thread m_lazyLoadThread;
    private bool m_loadMode;
    private bool m_needCancelLazyLoad;
    private bool m_needLazyLoadMetadata;
    private bool m_needUpdateAfterLazyLoad;
    private bool m_objectMode;
    /// <summary>
    /// This dialog and the next are separate fields, so each can be created, shown or closed
    /// without touching the other.
    /// </summary>
    private ProgressBarForm m_progressBarFormForReloading;
    private ProgressBarForm m_progressBarFormForScript;
    private SelsaRen.Common.UI.Classes.ResourcesTab m_resourcesTab;
    /// <summary>
    /// Null by default, so code reading it has to tell a never-set array apart from an empty one.
    /// </summary>
    private SelsaRen.Script.CoreProject.SeparateResult[] m_resultArr;
    private bool m_runMode;
    private bool m_selectedMode;
    /// <summary>
    /// Starts at whichever ProcessState member has value zero, since no initializer is given.
    /// </summary>
    private SelsaRen.Script.Enums.ProcessState m_state;
    /// <summary>
    /// Plain int starting at zero; nothing here bounds it or guards it against overflow.
    /// </summary>
    private int m_structureDataRowsChecked;
    /// <summary>
    /// Starts at the GridMode member with value zero until assigned.
    /// </summary>
    private SelsaRen.Script.Enums.GridMode m_visibleMode;

    #endregion

    #region Controls

    /// <summary>
    /// Declared as a DockManager despite the command-style name.
    /// </summary>
    private DevExpress.XtraBars.Docking.DockManager uiCmdManager;
    private DevExpress.XtraBars.BarButtonItem barButtonItem2;
    private DevExpress.XtraBars.PopupMenu pmSave;
    private DevExpress.XtraBars.PopupMenu pmCheckUncheck;
    private DevExpress.XtraBars.PopupMenu pmExport;
    private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
    private DevExpress.XtraBars.BarStaticItem lblSourceServer;
    private DevExpress.XtraBars.BarStaticItem lblSourceDatabase;
    private DevExpress.XtraBars.BarStaticItem lblChecked;
    private DevExpress.XtraBars.BarStaticItem lblExcluded;
    private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
    private DevExpress.XtraBars.Ribbon.RibbonControl ribbonMain;
    private DevExpress.XtraBars.BarButtonItem cmdNew;
    private DevExpress.XtraBars.BarStaticItem bsiDirection;
    private DevExpress.XtraBars.BarButtonItem bbiExcelReport;
    private DevExpress.XtraBars.BarButtonItem cmdOpen;
    private DevExpress.XtraBars.BarButtonItem cmdEdit;
    private DevExpress.XtraBars.BarButtonItem mftbClose;
    private DevExpress.XtraBars.BarButtonItem cmdSaveAsProject;
    private DevExpress.XtraBars.BarCheckItem cmdStructure;
    private DevExpress.XtraBars.BarCheckItem cmdData;
    private DevExpress.XtraBars.BarButtonItem cmdHtmlSimpleReport;
    private DevExpress.XtraBars.BarButtonItem cmdiHtmlReport;
    private DevExpress.XtraBars.BarButtonItem cmdViewDDl;
    private DevExpress.XtraBars.BarButtonItem cmdCSV;
    private DevExpress.XtraBars.BarButtonItem cmdSaveBatch;
    private DevExpress.XtraBars.BarButtonItem cmdRefresh;
    private DevExpress.XtraBars.BarButtonItem cmdSelectAllRb;
    private DevExpress.XtraBars.BarSubItem cmdCheckUncheck;
    private DevExpress.XtraBars.BarButtonItem bbiCheckAll;
    private DevExpress.XtraBars.BarButtonItem bbiUncheckAll;
    private DevExpress.XtraBars.BarButtonItem bbiCheckSelected;
    private DevExpress.XtraBars.BarButtonItem bbiUncheckSelected;
    private DevExpress.XtraBars.BarButtonItem cmdApplicationOptions;
    private DevExpress.XtraBars.BarButtonItem cmdProjectDefaults;
    private DevExpress.XtraBars.BarButtonItem cmdExPropEditor;
    private DevExpress.XtraBars.BarButtonItem cmdExpandGroups;
    private DevExpress.XtraBars.BarButtonItem cmdCollapseGroups;
    private DevExpress.XtraBars.BarCheckItem cmdObjectFilter;
    private DevExpress.XtraBars.BarButtonItem cmdResHelp;
    private DevExpress.XtraBars.BarButtonItem cmdSendLogs;
    private DevExpress.XtraBars.BarButtonItem cmdSupportCenter;
    private DevExpress.XtraBars.BarButtonItem cmdProductPage;
    private DevExpress.XtraBars.BarButtonItem cmdAbout;
    private DevExpress.XtraBars.BarButtonItem cmdActivate;
    private DevExpress.XtraBars.BarButtonItem cmdGetUpdates;
    private DevExpress.XtraBars.BarCheckItem cmdShowFilterRow;
    private DevExpress.XtraBars.BarButtonItem cmdSave;
    private DevExpress.XtraBars.BarButtonItem cbCheckFieldsRb;
    private DevExpress.XtraBars.BarButtonItem cbUncheckFieldsRb;
    private DevExpress.XtraBars.BarCheckItem cmdMultiColumnSort;
    private DevExpress.XtraBars.BarCheckItem cmdAutoSizeColumns;
    private DevExpress.XtraBars.BarCheckItem cmdFieldsWindow;
    private DevExpress.XtraBars.BarButtonItem cmdContactUs;
    private DevExpress.XtraBars.BarButtonItem cmdScriptWizard;
    private DevExpress.XtraBars.BarSubItem cmdFields;
    private DevExpress.XtraBars.BarButtonItem cmdCheck;
    private DevExpress.XtraBars.BarButtonItem cmdUncheck;
    private DevExpress.XtraBars.BarButtonItem bbiCheckSelectedColumns;
    private DevExpress.XtraBars.BarButtonItem bbiUncheckSelectedColumns;
    private DevExpress.XtraBars.BarButtonItem cmdFitToScreen;
    private DevExpress.XtraBars.BarButtonItem cmdBatchSave;
    private DevExpress.XtraBars.Ribbon.RibbonPage rtHome;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup rgProjects;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup rgView;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup rgActions;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup rgResults;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup rgTools;
    private DevExpress.XtraBars.Ribbon.RibbonPage rtView;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup rgGrid;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup rgGroupping;
    private DevExpress.XtraTab.XtraTabControl tabModes;
    private DevExpress.XtraTab.XtraTabPage tpStructure;
    private SelsaRen.Script.UI.Controls.AxStructure axStructure;
    private DevExpress.XtraTab.XtraTabPage tpData;
    private SelsaRen.Script.UI.Controls.AxData axData;
    /// <summary>
    /// Unlike the other controls, this item and the next are internal, so any type in the assembly
    /// can read or change them directly.
    /// </summary>
    internal DevExpress.XtraBars.BarCheckItem cmdGroupByType;
    internal DevExpress.XtraBars.BarCheckItem cmdGroupByDatabase;

    #endregion
  }
}
