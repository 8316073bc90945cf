namespace jalteRen.Manager.Contracts.Exceptions
{
    /// <summary>
    /// Kinds of directory failure raised by the LDAP manager; each maps onto one ADStatusCodes
    /// value (see ActiveDirectoryException.TypeToCode), so Code and Message stay as before.
    /// </summary>
    public enum AdExceptionType
    {
        /// <summary>Bind with the lookup account failed (no or wrong credentials).</summary>
        BindingFailed,
        /// <summary>No LDAP connection URL is configured.</summary>
        MissingLdapLookUpAddress,
        /// <summary>The LDAP path is malformed (0x80005000, E_ADS_BAD_PATHNAME).</summary>
        InvalidLdapLookUpAddress,
        /// <summary>The user base object does not exist.</summary>
        ObjectMissing,
        /// <summary>The server is not operational or does not answer.</summary>
        DomainBusy,
        Other
    }
}
