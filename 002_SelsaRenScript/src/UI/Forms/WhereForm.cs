using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SelsaRen.Common.Db;

namespace SelsaRen.Script.UI.Forms
{
    /// <summary>
    /// Edits the WHERE clause that filters a table's rows in data mode. The owners, objects and fields of
    /// the project are listed beside the editor; a double-click puts a name into the clause.
    /// </summary>
    internal class WhereForm : XtraForm
    {
        #region Nested types

        /// <summary>
        /// Kind of a name offered to the editor.
        /// </summary>
        public enum IntellisenceObjectType
        {
            Owner,
            Table,
            View,
            Field
        }

        /// <summary>
        /// A name offered to the editor, with the names beneath it.
        /// </summary>
        public class Intellisence
        {
            public Intellisence(string name, IntellisenceObjectType type)
            {
                Name = name;
                Type = type;
            }

            public string Name { get; private set; }

            public IntellisenceObjectType Type { get; private set; }

            public Intellisence[] Childs { get; set; }

            /// <summary>
            /// True for the object whose clause is edited.
            /// </summary>
            public bool IsMain { get; set; }
        }

        #endregion

        #region Fields

        private readonly string m_qualifiedName;
        private readonly Database m_database;
        private PictureBox m_picture;
        private LabelControl m_lblObject;
        private TextBox m_txtWhere;
        private TreeView m_tvNames;
        private SimpleButton m_btnCheck;
        private SimpleButton m_btnOk;
        private SimpleButton m_btnCancel;

        #endregion

        #region Construct

        private WhereForm(string qualifiedName, string where, Database database, string title, bool canCheck,
            Intellisence[] names, Image image)
        {
            m_qualifiedName = qualifiedName;
            m_database = database;
            InitializeComponent();
            Text = string.IsNullOrEmpty(title) ? "Edit WHERE clause" : title;
            m_lblObject.Text = qualifiedName;
            m_picture.Image = image;
            m_txtWhere.Text = where;
            m_btnCheck.Visible = canCheck && database != null;
            FillNames(m_tvNames.Nodes, names);
        }

        private void InitializeComponent()
        {
            m_picture = new PictureBox();
            m_lblObject = new LabelControl();
            m_txtWhere = new TextBox();
            m_tvNames = new TreeView();
            m_btnCheck = new SimpleButton();
            m_btnOk = new SimpleButton();
            m_btnCancel = new SimpleButton();
            SuspendLayout();
            m_picture.Location = new Point(12, 12);
            m_picture.Size = new Size(16, 16);
            m_lblObject.Location = new Point(34, 12);
            m_txtWhere.Location = new Point(12, 36);
            m_txtWhere.Size = new Size(400, 260);
            m_txtWhere.Multiline = true;
            m_txtWhere.ScrollBars = ScrollBars.Both;
            m_txtWhere.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_tvNames.Location = new Point(420, 36);
            m_tvNames.Size = new Size(200, 260);
            m_tvNames.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            m_tvNames.NodeMouseDoubleClick += TvNames_NodeMouseDoubleClick;
            m_btnCheck.Location = new Point(12, 306);
            m_btnCheck.Text = "Check";
            m_btnCheck.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            m_btnCheck.Click += BtnCheck_Click;
            m_btnOk.Location = new Point(464, 306);
            m_btnOk.Text = "OK";
            m_btnOk.DialogResult = DialogResult.OK;
            m_btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_btnCancel.Location = new Point(545, 306);
            m_btnCancel.Text = "Cancel";
            m_btnCancel.DialogResult = DialogResult.Cancel;
            m_btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ClientSize = new Size(632, 340);
            Controls.AddRange(new Control[] { m_picture, m_lblObject, m_txtWhere, m_tvNames, m_btnCheck, m_btnOk, m_btnCancel });
            CancelButton = m_btnCancel;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the editor for the object's WHERE clause; true when the user confirmed, with the clause in
        /// <paramref name="where"/>.
        /// </summary>
        public static bool ShowWhere(IWin32Window owner, string helpTopic, string qualifiedName, ref string where,
            Database database, string title, bool canCheck, Intellisence[] names, Image image)
        {
            using (WhereForm form = new WhereForm(qualifiedName, where, database, title, canCheck, names, image))
            {
                if (form.ShowDialog(owner) != DialogResult.OK)
                {
                    return false;
                }
                where = form.m_txtWhere.Text.Trim();
                return true;
            }
        }

        private static void FillNames(TreeNodeCollection nodes, Intellisence[] names)
        {
            if (names == null)
            {
                return;
            }
            foreach (Intellisence name in names)
            {
                TreeNode node = nodes.Add(name.Name);
                node.Tag = name;
                FillNames(node.Nodes, name.Childs);
                if (name.IsMain)
                {
                    node.Expand();
                    node.Parent?.Expand();
                }
            }
        }

        private void TvNames_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            m_txtWhere.SelectedText = "[" + e.Node.Text.Replace("]", "]]") + "]";
            m_txtWhere.Focus();
        }

        /// <summary>
        /// Counts the rows that the clause selects, which tells whether the server accepts it.
        /// </summary>
        private void BtnCheck_Click(object sender, EventArgs e)
        {
            string where = m_txtWhere.Text.Trim();
            if (where.Length > 0 && !where.StartsWith("where", StringComparison.OrdinalIgnoreCase))
            {
                where = "WHERE " + where;
            }
            try
            {
                if (!m_database.Connected)
                {
                    m_database.Connect();
                }
                object count = m_database.ExecuteScalar("SELECT COUNT(*) FROM " + m_qualifiedName + " " + where);
                XtraMessageBox.Show(this, string.Format("The clause is valid: it selects {0} row(s).", count), Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion
    }
}
