/*
 * Validates a request for an exploratory test result's attachments; the only rule added to the
 * inherited entity ID and project checks is a positive TestId.
 */
namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Attachments.TestResult
{
   using ralbeRio.Service.Entity.ExploratoryTesting.Attachments.TestResult;

   using ServiceStack.FluentValidation;

   /// <summary>
   ///   Validates <see cref="ExploratoryTestResultAttachmentGetRequest"/> request.
   /// </summary>
   public class ExploratoryTestResultAttachmentGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestResultAttachmentGetRequest>
   {
      public ExploratoryTestResultAttachmentGetRequestValidator()
      {
         // A TestId of 0 or below fails.
         RuleFor(x => x.TestId).GreaterThan(0);
      }
   }
}
