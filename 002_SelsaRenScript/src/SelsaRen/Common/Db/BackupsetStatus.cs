/*
 * Three-level verdict on a backup set: Valid (zero, default), Warning or Invalid.
 */
namespace SelsaRen.Common.Db
{
	public enum BackupsetStatus
	{
		Valid,
		Warning,
		Invalid
	}
}
