namespace ZALNETIA.Common.Contracts
{
    /// <summary>
    /// Unspecified is 0, so an unset value means no SameSite mode is chosen. None is a distinct
    /// value of 1.
    /// </summary>
    public enum CookiesSameSiteMode
    {
        Unspecified = 0,
        None = 1,
        Lax = 2,
        Strict = 3,
        // Not set: no SameSite attribute is sent
        NoneSet = Unspecified
    }
}
