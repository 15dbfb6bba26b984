// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    /// <summary>Value type of a column computed from an expression.</summary>
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    /// <summary>Arguments of the grid's extra paint pass.</summary>
    public class PaintExEventArgs : EventArgs
    {
        public PaintExEventArgs(PaintEventArgs e)
        {
            Graphics = e.Graphics;
        }

        public System.Drawing.Graphics Graphics { get; private set; }
    }

    public delegate void PaintExEventHandler(object sender, PaintExEventArgs e);

    /// <summary>A detail level of a master-detail grid (stored).</summary>
    public class GridLevelNode
    {
        public string RelationName { get; set; }
        public BaseView LevelTemplate { get; set; }
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }

    /// <summary>Child levels of a level.</summary>
    public class GridLevelNodeCollection : Collection<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes)
        {
            foreach (GridLevelNode n in nodes)
            {
                Add(n);
            }
        }
    }

    /// <summary>The views a grid owns.</summary>
    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (BaseView v in views)
            {
                Add(v);
            }
        }
    }

    /// <summary>A data grid over DataGridView; its MainView decides columns, rows and events.</summary>
    public class GridControl : DataGridView
    {
        #region Constants
        /// <summary>Handle of no row.</summary>
        public const int InvalidRowHandle = int.MinValue;

        /// <summary>Handle of the new-item row.</summary>
        public const int NewItemRowHandle = int.MinValue + 1;

        /// <summary>Handle of the auto filter row.</summary>
        public const int AutoFilterRowHandle = int.MinValue + 2;
        #endregion

        #region Fields
        private BaseView m_mainView;
        private object m_dataSource;
        private readonly GridLevelNode m_levelTree = new GridLevelNode();
        private readonly RepositoryItemCollection m_repositoryItems = new RepositoryItemCollection();
        private readonly ViewRepositoryCollection m_views = new ViewRepositoryCollection();
        #endregion

        #region Construction
        public GridControl()
        {
            VirtualMode = true;
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = System.Drawing.SystemColors.Window;
            BorderStyle = BorderStyle.None;
        }
        #endregion

        #region Properties
        /// <summary>The view that shows the data.</summary>
        public BaseView MainView
        {
            get { return m_mainView; }
            set
            {
                m_mainView = value;
                if (value != null)
                {
                    value.GridControl = this;
                }
            }
        }

        /// <summary>The rows to show: a list, a DataTable or a DataSet member.</summary>
        public new object DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                m_mainView?.OnDataSourceChanged();
                OnDataSourceChanged(EventArgs.Empty);
            }
        }

        public GridLevelNode LevelTree { get { return m_levelTree; } }
        public RepositoryItemCollection RepositoryItems { get { return m_repositoryItems; } }
        public ViewRepositoryCollection ViewCollection { get { return m_views; } }
        public ViewRepositoryCollection Views { get { return m_views; } }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        #endregion

        #region Events
        /// <summary>Raised after the grid paints.</summary>
        public event PaintExEventHandler PaintEx;

        /// <summary>Raised once, when the grid is first created on screen.</summary>
        public event EventHandler Load;
        #endregion

        #region Methods
        /// <summary>Re-reads the rows from the data source.</summary>
        public void RefreshDataSource()
        {
            m_mainView?.RefreshData();
        }

        /// <summary>Makes sure the view has built its columns.</summary>
        public void ForceInitialize()
        {
            m_mainView?.OnDataSourceChanged();
        }

        public void BeginUpdate()
        {
            SuspendLayout();
        }

        public void EndUpdate()
        {
            ResumeLayout();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Load?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            PaintEx?.Invoke(this, new PaintExEventArgs(e));
        }

        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }
        #endregion
    }
}
