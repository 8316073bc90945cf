namespace BatchJobs.Interfaces
{
	/// <summary>
	/// Marks a batch job: a class the scheduler loads by name and whose job method it calls with a
	/// cancellation token, the application code, the connection string and the job's parameters.
	/// </summary>
	public interface IJob
	{
	}
}
