/*
 * Validates a partial user update. The base constructor runs first and adds the DeptId check, then
 * this constructor adds an ungated positive Id check and one rule group per optional field. Each
 * group is wrapped in When on the request's matching HasValue flag, so a field the caller left out
 * is skipped. Email and both names go through NotNullOrWhitespace with bounded lengths, and Email
 * must also pass EmailAddress. Phone, fax and pager values allow 0 to 25 characters, so an empty
 * string passes, and TimeZoneCode allows up to 100.
 */
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Users;
using AlmeVia.Service.Entity.Validation;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.User
{
    /// <summary>
    /// Deriving from RequestUserBaseValidator registers the DeptId rule before any rule here, so a
    /// request with DeptId 0 fails even when every patch field is valid.
    /// </summary>
    internal class RequestUserPatchValidator : RequestUserBaseValidator<RequestUserPatch>
    {
        /// <summary>
        /// A patch only validates the fields it carries. Each HasValue flag gates its rules, so an
        /// omitted field is never checked, while a supplied field is.
        /// </summary>
        public RequestUserPatchValidator() : base()
        {
            // Id has no flag, so every patch must name a record with Id of at least 1, even a
            // patch that sets no field. For the gated rules below, a 26-character WorkPhone fails
            // when WorkPhoneHasValue is true, but with the flag false the value is never examined.
            RuleFor(x => x.Id).GreaterThan(0);


            //Email
            When(x => x.EmailHasValue, () => RuleFor(x => x.Email).Must(NotNullOrWhitespace)
                                                                              .WithMessage(MessagesForValidators.EmailFieldMessage)
                                                                              .EmailAddress()
                                                                              .WithMessage(MessagesForValidators.InvalidEmailFieldMessage)
                                                                              .Length(1, 255)
                                                                              .WithMessage(MessagesForValidators.EmailFieldLengthMessage));

            //First Name
            When(x => x.FirstNameHasValue, () => RuleFor(x => x.FirstName).Must(NotNullOrWhitespace)
                                                                                      .WithMessage(MessagesForValidators.FirstNameFieldMessage)
                                                                                      .Length(1, 25)
                                                                                      .WithMessage(MessagesForValidators.FirstNameFieldLengthMessage));

            //LastName
            When(x => x.LastNameHasValue, () => RuleFor(x => x.LastName).Must(NotNullOrWhitespace)
                                                                                      .WithMessage(MessagesForValidators.LastNameFieldMessage)
                                                                                      .Length(1, 25)
                                                                                      .WithMessage(MessagesForValidators.LastNameFieldLengthMessage));

            //WorkPhone
            When(x => x.WorkPhoneHasValue, () => RuleFor(x => x.WorkPhone)
                                                                                 .Length(0, 25));

            //Fax
            When(x => x.FaxHasValue, () => RuleFor(x => x.Fax)
                                                                     .Length(0, 25));

            //CellPhone
            When(x => x.CellPhoneHasValue, () => RuleFor(x => x.CellPhone)
                                                                                   .Length(0, 25));

            //HomePhone
            When(x => x.HomePhoneHasValue, () => RuleFor(x => x.HomePhone)
                                                                                   .Length(0, 25));

            //OtherPhone
            When(x => x.OtherPhoneHasValue, () => RuleFor(x => x.OtherPhone)
                                                                                    .Length(0, 25));

            //Pager
            When(x => x.PagerHasValue, () => RuleFor(x => x.Pager)
                            .Length(0, 25));

            //TimeZoneCodes
            When(x => x.TimeZoneCodeHasValue, () => RuleFor(x => x.TimeZoneCode)
                                                                                         .Length(0, 100));
        }
    }
}
