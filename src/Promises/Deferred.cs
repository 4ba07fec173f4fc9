namespace Promises
{
	/// <summary>
	/// Non-generic shorthand for Deferred&lt;object&gt;.
	/// </summary>
	public class Deferred : Deferred<object>
	{
	}
}
