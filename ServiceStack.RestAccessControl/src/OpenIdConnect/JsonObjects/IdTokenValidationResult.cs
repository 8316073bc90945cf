namespace ServiceStack.RestAccessControl.OpenIdConnect.JsonObjects
{
    /// <summary>
    /// Outcome of the checks an id token goes through before its claims are used.
    /// </summary>
    public enum IdTokenValidationResult
    {
        Valid = 0,
        Malformed,
        MissingSubject,
        InvalidIssuer,
        InvalidAudience,
        Expired
    }
}
