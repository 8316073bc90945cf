/*
 * Contract for creating sample data for a given user id and project id.
 */
namespace AlmeVia.TrialSignup.Contracts
{
    public interface ISampleDataRepository
    {
        void CreateSampleData(int userId, int projId);
    }
}
