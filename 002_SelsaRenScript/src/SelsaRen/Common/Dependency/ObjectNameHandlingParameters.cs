using SelsaRen.Common.Scripting;

namespace SelsaRen.Common.Dependency
{
    public partial class ServerParser
    {
        /// <summary>
        /// Which object name ScriptTools.HandleObjectNames rewrites in a script, and how.
        /// </summary>
        public class ObjectNameHandlingParameters
        {
            public ObjectNameHandlingParameters()
            {
                Including = IncludingType.Ignore;
                Delimiter = QuoteType.Brackets;
                Rule = DelimitingRule.ByIdentical;
            }

            /// <summary>Inspect: qualify the name with ObjectOwnerSchema; Reject: drop other owners; Ignore: keep the owner.</summary>
            public IncludingType Including { get; set; }
            public string ObjectName { get; set; }
            public string ObjectOwnerSchema { get; set; }
            public QuoteType Delimiter { get; set; }
            public DelimitingRule Rule { get; set; }
        }
    }
}
