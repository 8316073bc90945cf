namespace welvoDor.Service.Entity.Validation.Audit
{
    using welvoDor.Service.Entity.DTO.Audit;
    using welvoDor.Service.Entity.Validation.Common;

    /// <summary>
    /// Validation logic for <see cref="Audits_LoadElevated"/>
    /// </summary>
    public class Audits_LoadElevatedValidator : AuthenticationDataRequestValidator<Audits_LoadElevated>
    {
    }
}
