/*
 * Names the option tabs; SelectDatabase is zero, the default value.
 */
namespace SelsaRen.Script.UI
{
	public enum LastTab 
	{
		SelectDatabase,
        StructureScript,
		DataScript,
		ScriptFormating,
		Package,
		SchemaMapping,
        ObjectFilter,
        AdditionalScripts
	}
}
