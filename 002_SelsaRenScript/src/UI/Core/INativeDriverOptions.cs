/*
 * Connection settings for a native source-control driver: host, user, password, repository and
 * project, plus Clone returning another INativeDriverOptions.
 */
namespace SelsaRen.Script.UI.Core
{
	public interface INativeDriverOptions
	{
		string NativeDriverHost { get; set; }
		string NativeDriverUser { get; set; }
		string NativeDriverPwd { get; set; }
		string NativeDriverRepository { get; set; }
		string NativeDriverProject { get; set; }

		INativeDriverOptions Clone();
	}
}
