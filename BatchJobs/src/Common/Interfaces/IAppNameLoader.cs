/*
 * Contract that maps an application code to an application name string.
 */
namespace BatchJobs.Common.Interfaces
{
	public interface IAppNameLoader
	{
		string GetAppName(string appCode);
	}
}
