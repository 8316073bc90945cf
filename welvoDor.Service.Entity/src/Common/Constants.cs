namespace welvoDor.Service.Entity
{
    /// <summary>
    /// Constants of the SOAP contracts.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// XML namespaces of the SOAP messages.
        /// </summary>
        public static class WcfNamespaces
        {
            /// <summary>
            /// The namespace of the newer contracts: the same one AuthenticationData and the data
            /// objects are written in (and Bugs_Update, GetLoginInfo beside the DTOs that use it).
            /// </summary>
            public const string NEW = "http://www.alvora.com/";
        }
    }
}
