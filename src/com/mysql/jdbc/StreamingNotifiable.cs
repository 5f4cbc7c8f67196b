/*
 * Declares a single notification method, setWasStreamingResults, which takes no arguments.
 */
namespace com.mysql.jdbc
{
	public interface StreamingNotifiable
	{
		void setWasStreamingResults();
	}
}
