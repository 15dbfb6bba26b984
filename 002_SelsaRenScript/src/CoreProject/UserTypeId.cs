namespace SelsaRen.Script.CoreProject
{
	/// <summary>
	/// hierarchyid, geometry and geography all report the CLR system type id (240,
	/// NativeTypeId.Clr) in SQL Server. Only these user type ids tell them apart.
	/// </summary>
	internal static class UserTypeId
	{
		/// <summary>
		/// The user type identifiers used by SQL Server
		/// </summary>
		public const int
			HIERARCHYID = 128,
			GEOMETRY = 129, GEOGRAPHY = 130;
	}
}
