/*
 * One void method that waits until the database is ready.
 */
namespace evsaRio.Contracts
{
    public interface IDbChecker
    {
        void WaitUntilDbIsReady();
    }
}
