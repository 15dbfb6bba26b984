using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using SelsaRen.Common.Db;
using SelsaRen.Common.UI.Forms;

namespace SelsaRen.Common.ExtendedPropertyEditor
{
    /// <summary>
    /// Shows one extended property (e.g. MS_Description) of the tables, views, procedures and
    /// functions of a database, and writes the changed values back through the given connection.
    /// </summary>
    public class ExtendedPropertiesEditorForm : Form
    {
        #region Fields

        private const string LOAD_SQL =
            "SELECT s.name AS [Schema], o.name AS [Object], o.type AS [Type], " +
            "CAST(ep.value AS nvarchar(max)) AS [Value] " +
            "FROM sys.objects o JOIN sys.schemas s ON s.schema_id = o.schema_id " +
            "LEFT JOIN sys.extended_properties ep ON ep.class = 1 AND ep.major_id = o.object_id " +
            "AND ep.minor_id = 0 AND ep.name = @name " +
            "WHERE o.is_ms_shipped = 0 AND o.type IN ('U', 'V', 'P', 'FN', 'IF', 'TF') " +
            "ORDER BY s.name, o.name";

        private readonly CurrentSession m_session;
        private readonly string m_propertyName;
        private readonly DataGridView m_grid = new DataGridView();
        private DataTable m_table;

        #endregion

        /// <summary>
        /// An editor of <paramref name="propertyName"/> in the database of <paramref name="session"/>.
        /// </summary>
        /// <param name="owner">Window the editor is centred on.</param>
        /// <param name="session">Connection to the database.</param>
        /// <param name="propertyName">Name of the extended property.</param>
        /// <param name="editable">Whether the values may be changed and saved.</param>
        public ExtendedPropertiesEditorForm(IWin32Window owner, CurrentSession session, string propertyName, bool editable)
        {
            m_session = session;
            m_propertyName = propertyName;
            Text = propertyName + " - " + session.ServerName + "." + session.DatabaseName;
            StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
            ClientSize = new Size(760, 520);
            ShowInTaskbar = false;

            m_grid.Dock = DockStyle.Fill;
            m_grid.AllowUserToAddRows = false;
            m_grid.AllowUserToDeleteRows = false;
            m_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            m_grid.ReadOnly = !editable;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button close = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            buttons.Controls.Add(close);
            CancelButton = close;
            if (editable)
            {
                Button save = new Button { Text = "Save" };
                save.Click += (s, e) => Save();
                buttons.Controls.Add(save);
            }
            Controls.Add(m_grid);
            Controls.Add(buttons);
            Load += (s, e) => LoadValues();
        }

        #region Methods

        /// <summary>Reads the property of every object.</summary>
        private void LoadValues()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(m_session.ConnectionString))
                using (SqlCommand command = new SqlCommand(LOAD_SQL, connection))
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    command.Parameters.AddWithValue("@name", m_propertyName);
                    m_table = new DataTable();
                    adapter.Fill(m_table);
                }
                m_table.AcceptChanges();
                m_grid.DataSource = m_table;
                foreach (DataGridViewColumn column in m_grid.Columns)
                {
                    column.ReadOnly = column.Name != "Value";
                }
            }
            catch (SqlException ex)
            {
                MetroMessage.Exception(this, ex);
            }
        }

        /// <summary>Adds, updates or drops the property of each changed row.</summary>
        private void Save()
        {
            if (m_table == null)
            {
                return;
            }
            m_grid.EndEdit();
            // The row being edited keeps its value as proposed until its edit ends.
            BindingContext[m_table].EndCurrentEdit();
            try
            {
                using (SqlConnection connection = new SqlConnection(m_session.ConnectionString))
                {
                    connection.Open();
                    foreach (DataRow row in m_table.Rows)
                    {
                        if (row.RowState != DataRowState.Modified)
                        {
                            continue;
                        }
                        string oldValue = row["Value", DataRowVersion.Original] as string;
                        string newValue = row["Value"] as string;
                        string procedure = string.IsNullOrEmpty(newValue)
                            ? "sys.sp_dropextendedproperty"
                            : (oldValue == null ? "sys.sp_addextendedproperty" : "sys.sp_updateextendedproperty");
                        if (oldValue == null && string.IsNullOrEmpty(newValue))
                        {
                            continue;
                        }
                        using (SqlCommand command = new SqlCommand(procedure, connection))
                        {
                            command.CommandType = CommandType.StoredProcedure;
                            command.Parameters.AddWithValue("@name", m_propertyName);
                            if (!string.IsNullOrEmpty(newValue))
                            {
                                command.Parameters.AddWithValue("@value", newValue);
                            }
                            command.Parameters.AddWithValue("@level0type", "SCHEMA");
                            command.Parameters.AddWithValue("@level0name", (string)row["Schema"]);
                            command.Parameters.AddWithValue("@level1type", Level1Type(((string)row["Type"]).Trim()));
                            command.Parameters.AddWithValue("@level1name", (string)row["Object"]);
                            command.ExecuteNonQuery();
                        }
                    }
                }
                m_table.AcceptChanges();
            }
            catch (SqlException ex)
            {
                MetroMessage.Exception(this, ex);
            }
        }

        private static string Level1Type(string objectType)
        {
            switch (objectType)
            {
                case "U":
                    return "TABLE";
                case "V":
                    return "VIEW";
                case "P":
                    return "PROCEDURE";
                default:
                    return "FUNCTION";
            }
        }

        #endregion
    }
}
