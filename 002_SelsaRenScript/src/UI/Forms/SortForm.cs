using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace SelsaRen.Script.UI.Forms
{
    /// <summary>
    /// Sorts a grid by several columns: the user picks the columns in order and the direction of each.
    /// </summary>
    internal class SortForm : XtraForm
    {
        #region Fields

        private DataGridView m_dgvSort;
        private SimpleButton m_btnOk;
        private SimpleButton m_btnCancel;
        private GridView m_view;

        #endregion

        #region Construct

        public SortForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            m_dgvSort = new DataGridView();
            m_btnOk = new SimpleButton();
            m_btnCancel = new SimpleButton();
            SuspendLayout();
            m_dgvSort.Location = new Point(12, 12);
            m_dgvSort.Size = new Size(336, 220);
            m_dgvSort.AllowUserToAddRows = true;
            m_dgvSort.Columns.Add(new DataGridViewComboBoxColumn { Name = "Column", HeaderText = "Sort by", Width = 200 });
            m_dgvSort.Columns.Add(new DataGridViewComboBoxColumn
            {
                Name = "Order",
                HeaderText = "Order",
                DataSource = new[] { ColumnSortOrder.Ascending.ToString(), ColumnSortOrder.Descending.ToString() }
            });
            m_btnOk.Location = new Point(192, 242);
            m_btnOk.Text = "OK";
            m_btnOk.Click += BtnOk_Click;
            m_btnCancel.Location = new Point(273, 242);
            m_btnCancel.Text = "Cancel";
            m_btnCancel.DialogResult = DialogResult.Cancel;
            ClientSize = new Size(360, 276);
            Controls.AddRange(new Control[] { m_dgvSort, m_btnOk, m_btnCancel });
            CancelButton = m_btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Sort";
            ResumeLayout(false);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the grid's current sort and applies the one the user confirms.
        /// </summary>
        public DialogResult ShowDialog(GridView view, IWin32Window owner)
        {
            m_view = view;
            DataGridViewComboBoxColumn names = (DataGridViewComboBoxColumn)m_dgvSort.Columns["Column"];
            List<GridColumn> sorted = new List<GridColumn>();
            foreach (GridColumn column in view.Columns)
            {
                names.Items.Add(column.FieldName);
                if (column.SortOrder != ColumnSortOrder.None)
                {
                    sorted.Add(column);
                }
            }
            sorted.Sort((a, b) => a.SortIndex.CompareTo(b.SortIndex));
            foreach (GridColumn column in sorted)
            {
                m_dgvSort.Rows.Add(column.FieldName, column.SortOrder.ToString());
            }
            return ShowDialog(owner);
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            m_view.ClearSorting();
            int index = 0;
            foreach (DataGridViewRow row in m_dgvSort.Rows)
            {
                string name = row.Cells["Column"].Value as string;
                GridColumn column = name == null ? null : m_view.Columns[name];
                if (column == null || column.SortOrder != ColumnSortOrder.None)
                {
                    continue;
                }
                column.SortOrder = (row.Cells["Order"].Value as string) == ColumnSortOrder.Descending.ToString()
                    ? ColumnSortOrder.Descending
                    : ColumnSortOrder.Ascending;
                column.SortIndex = index++;
            }
            DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
