namespace evsaRio.Contracts.InitialSynchronization
{
    /// <summary>
    /// Re-reads linked tracker issues into the product.
    /// </summary>
    public interface IJiraConnectResynchronizer : IConnectResynchronizer
    {
    }
}
