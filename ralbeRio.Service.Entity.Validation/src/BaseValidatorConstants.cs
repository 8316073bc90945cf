namespace ralbeRio.Service.Entity.Validation
{
    /// <summary>
    /// Constants shared by the request validators (the non-generic companion of BaseValidator&lt;T&gt;).
    /// </summary>
    public static class BaseValidator
    {
        /// <summary>
        /// Lower bound for id rules: ids must be greater than ZERO.
        /// </summary>
        public const int ZERO = 0;
    }
}
