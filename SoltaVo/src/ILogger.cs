/*
 * Declares a logger contract with error, warning and plain message writes.
 */
namespace SoltaVo
{
    public interface ILogger
    {

        void WriteError(string msg);
        void WriteWarning(string msg);
        void WriteMessage(string msg);
    }
}
