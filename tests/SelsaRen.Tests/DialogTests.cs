using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using SelsaRen.Common.Db;
using SelsaRen.Common.ExtendedPropertyEditor;
using SelsaRen.Common.Scripting;
using SelsaRen.Script;
using Xunit;

namespace SelsaRen.Tests
{
    /// <summary>
    /// Rules the dialogs rest on: the extended-properties editor and the options file the options
    /// dialog writes.
    /// </summary>
    public class DialogTests : IClassFixture<StandIn>
    {
        #region Fields

        private const string DB = "DialogDb";

        private readonly StandIn m_standIn;

        #endregion

        public DialogTests(StandIn standIn)
        {
            m_standIn = standIn;
            if (Sql("master", "SELECT COUNT(*) FROM sys.databases WHERE name = '" + DB + "'").Equals(0))
            {
                Sql("master", "CREATE DATABASE " + DB);
                Sql(DB, "CREATE TABLE dbo.Kept (a int NOT NULL)");
                Sql(DB, "CREATE TABLE dbo.Other (a int NOT NULL)");
            }
        }

        #region Helpers

        private object Sql(string database, string sql)
        {
            using (SqlConnection connection = new SqlConnection(m_standIn.ConnectionString(database)))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        private object Description(string table)
        {
            return Sql(DB, "SELECT CAST(value AS nvarchar(4000)) FROM sys.extended_properties WHERE name = 'MS_Description' " +
                "AND major_id = OBJECT_ID('dbo." + table + "') AND minor_id = 0");
        }

        /// <summary>
        /// Opens the editor on DialogDb as the program does, lets <paramref name="edit"/> change the
        /// grid, clicks Save when it did, and returns the Value column as shown.
        /// </summary>
        private string[] Edit(Action<DataGridView> edit = null)
        {
            CurrentSession session = new CurrentSession(m_standIn.Server, DB, false, "sa", "sa");
            using (ExtendedPropertiesEditorForm form = new ExtendedPropertiesEditorForm(null, session, "MS_Description", true))
            {
                form.Show();
                Application.DoEvents();
                DataGridView grid = form.Controls.OfType<DataGridView>().Single();
                string[] shown = grid.Rows.Cast<DataGridViewRow>()
                    .Select(r => r.Cells["Object"].Value + "=" + r.Cells["Value"].Value).ToArray();
                if (edit != null)
                {
                    edit(grid);
                    form.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                }
                form.Close();
                return shown;
            }
        }

        private static void SetValue(DataGridView grid, string table, string value)
        {
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Object"].Value == table);
            grid.CurrentCell = row.Cells["Value"];
            row.Cells["Value"].Value = value;
        }

        #endregion

        #region Extended properties editor

        [Fact]
        public void ExtendedPropertiesEditorAddsUpdatesAndDropsTheDescriptionAndReadsItBack()
        {
            Edit(grid =>
            {
                SetValue(grid, "Kept", "first");
                SetValue(grid, "Other", "it's \"quoted\"");
            });
            Assert.Equal("first", Description("Kept"));
            Assert.Equal("it's \"quoted\"", Description("Other"));
            Assert.Contains("Kept=first", Edit());

            // The row still being edited when Save is clicked is saved too.
            Edit(grid =>
            {
                SetValue(grid, "Other", "");
                SetValue(grid, "Kept", "second");
            });
            Assert.Equal("second", Description("Kept"));
            Assert.Null(Description("Other"));
            Assert.Contains("Other=", Edit());
        }

        #endregion

        #region Options file

        [Fact]
        public void ApplicationOptionsWithTypeExtensionsSurviveTheOptionsFile()
        {
            ApplicationOptions options = new ApplicationOptions();
            options.TypeExtensions.Add(new TypeExtension(1, SqlObjClass.Table, null, "Tables", "tab"));
            XmlSerializer serializer = new XmlSerializer(typeof(ApplicationOptions));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, options);

            ApplicationOptions read = (ApplicationOptions)serializer.Deserialize(new StringReader(writer.ToString()));
            TypeExtension extension = read.TypeExtensions.Cast<TypeExtension>().Last();
            Assert.Equal(SqlObjClass.Table, extension.Type);
            Assert.Equal("tab", extension.ShortType);
        }

        #endregion
    }
}
