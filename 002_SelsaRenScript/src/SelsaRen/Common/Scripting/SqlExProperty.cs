using System.Text;

namespace SelsaRen.Common.Scripting
{
    /// <summary>
    /// An extended property of an object (sys.extended_properties) with the level names that
    /// sp_addextendedproperty takes.
    /// </summary>
    public class SqlExProperty
    {
        public SqlExProperty(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public string Value { get; private set; }
        /// <summary>SCHEMA, USER or empty for a property of the database or a principal.</summary>
        public string Level0Type { get; set; }
        public string Level0Name { get; set; }
        public string Level1Type { get; set; }
        public string Level1Name { get; set; }
        public string Level2Type { get; set; }
        public string Level2Name { get; set; }

        public string ScriptCreate(ScriptFormatProvider formater)
        {
            return string.Format("EXEC sp_addextendedproperty N{0}, N{1}{2}", formater.SqlQuoted(Name),
                formater.SqlQuoted(Value), Levels(formater));
        }

        public string ScriptDrop(ScriptFormatProvider formater)
        {
            return string.Format("EXEC sp_dropextendedproperty N{0}{1}", formater.SqlQuoted(Name), Levels(formater));
        }

        private string Levels(ScriptFormatProvider formater)
        {
            StringBuilder text = new StringBuilder();
            AppendLevel(text, formater, Level0Type, Level0Name);
            AppendLevel(text, formater, Level1Type, Level1Name);
            AppendLevel(text, formater, Level2Type, Level2Name);
            return text.ToString();
        }

        private static void AppendLevel(StringBuilder text, ScriptFormatProvider formater, string type, string name)
        {
            if (!string.IsNullOrEmpty(type))
            {
                text.AppendFormat(", {0}, N{1}", formater.SqlQuoted(type), formater.SqlQuoted(name));
            }
        }
    }
}
