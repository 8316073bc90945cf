namespace evsaRio.Contracts
{
    /// <summary>
    /// Logs unhandled and unobserved task exceptions of the process once it is created.
    /// </summary>
    public interface IUnhandledExceptionHandler
    {
    }
}
