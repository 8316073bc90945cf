/*
 * Validates uploading one attachment to an exploratory test result: a positive test ID plus a
 * non-blank FileName and TemporaryFileName, each reported with the shared non-empty-string
 * message.
 */
namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Attachments.TestResult
{
   using ralbeRio.Service.Entity.ExploratoryTesting.Attachments.TestResult;
   using ralbeRio.Service.Entity.Validation.Common;

   using ServiceStack.FluentValidation;

   /// <summary>
   ///   Validates <see cref="ExploratoryTestResultAttachmentPostRequest"/> request.
   /// </summary>
   public class ExploratoryTestResultAttachmentPostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestResultAttachmentPostRequest>
   {
      public ExploratoryTestResultAttachmentPostRequestValidator()
      {
         RuleFor(x => x.TestId).GreaterThan(0);
         // The lambda supplies the {0} argument, so a blank name yields "The FileName field must
         // not be empty. It cannot contain only white-space characters either."
         RuleFor(x => x.FileName).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.NonEmptyStringFieldMessage, x => "FileName");

         // Checked independently of FileName, so one request can report both errors.
         RuleFor(x => x.TemporaryFileName)
            .Must(NotNullOrWhitespace)
            .WithMessage(MessagesForValidators.NonEmptyStringFieldMessage, x => "TemporaryFileName");
      }
   }
}
