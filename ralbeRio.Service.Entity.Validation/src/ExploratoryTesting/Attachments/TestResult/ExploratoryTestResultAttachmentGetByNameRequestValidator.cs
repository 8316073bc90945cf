/*
 * Validates fetching one attachment of an exploratory test result by name, requiring a positive
 * test ID and a FileName that is not null or white space.
 */
namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Attachments.TestResult
{
   using ralbeRio.Service.Entity.ExploratoryTesting.Attachments.TestResult;

   using ServiceStack.FluentValidation;

   /// <summary>
   ///   Validates <see cref="ExploratoryTestResultAttachmentGetByNameRequest"/> request.
   /// </summary>
   public class ExploratoryTestResultAttachmentGetByNameRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestResultAttachmentGetByNameRequest>
   {
      public ExploratoryTestResultAttachmentGetByNameRequestValidator()
      {
         RuleFor(x => x.TestId).GreaterThan(0);
         // No custom message is attached, unlike the post validators, so failures use the default
         // predicate text.
         RuleFor(x => x.FileName).Must(NotNullOrWhitespace);
      }
   }
}
