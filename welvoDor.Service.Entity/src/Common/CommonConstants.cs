namespace welvoDor.Service.Entity
{
    /// <summary>
    /// Constants shared by the SOAP contracts.
    /// </summary>
    public static class CommonConstants
    {
        /// <summary>
        /// The namespace of the SOAP service itself (the host's WSDL and SOAPAction namespace,
        /// and the one the legacy operations such as TestRuns_Load are written in).
        /// </summary>
        public const string SoapServiceNamespace = "http://www.vendor.example/";
    }
}
