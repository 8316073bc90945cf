namespace welvoDor.Service.Entity.Validation.Audit
{
    using welvoDor.Service.Entity.DTO.Audit;
    using welvoDor.Service.Entity.Validation.Common;

    /// <summary>
    /// Validation logic for <see cref="Audits_Add"/>
    /// </summary>
    public class Audits_AddValidator : AuthenticationDataRequestValidator<Audits_Add>
    {
    }
}
