/*
 * Validates deleting one attachment from an exploratory test result: the test ID must be positive
 * and FileName must pass NotNullOrWhitespace.
 */
namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Attachments.TestResult
{
   using ralbeRio.Service.Entity.ExploratoryTesting.Attachments.TestResult;

   using ServiceStack.FluentValidation;

   /// <summary>
   ///   Validates <see cref="ExploratoryTestResultAttachmentDeleteRequest"/> request.
   /// </summary>
   public class ExploratoryTestResultAttachmentDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestResultAttachmentDeleteRequest>
   {
      public ExploratoryTestResultAttachmentDeleteRequestValidator()
      {
         RuleFor(x => x.TestId).GreaterThan(0);
         // NotNullOrWhitespace is inherited; no WithMessage is set, so the library's default
         // predicate message is reported.
         RuleFor(x => x.FileName).Must(NotNullOrWhitespace);
      }
   }
}
