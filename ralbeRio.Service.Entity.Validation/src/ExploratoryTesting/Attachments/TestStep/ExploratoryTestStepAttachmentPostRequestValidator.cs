/*
 * Validates uploading one attachment to an exploratory test step, with the same checks as the
 * test-result upload: a positive TestId and a non-blank FileName and TemporaryFileName.
 */
namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Attachments.TestStep
{
   using ralbeRio.Service.Entity.ExploratoryTesting.Attachments.TestStep;
   using ralbeRio.Service.Entity.Validation.Common;

   using ServiceStack.FluentValidation;

   /// <summary>
   ///   Validates <see cref="ExploratoryTestStepAttachmentPostRequest"/> request.
   /// </summary>
   public class ExploratoryTestStepAttachmentPostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestStepAttachmentPostRequest>
   {
      public ExploratoryTestStepAttachmentPostRequestValidator()
      {
         RuleFor(x => x.TestId).GreaterThan(0);
         // The field name comes from a fixed string, not from the request, so renaming the
         // property leaves the message text unchanged.
         RuleFor(x => x.FileName).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.NonEmptyStringFieldMessage, x => "FileName");
         
         // TemporaryFileName gets its own label through the same shared message.
         RuleFor(x => x.TemporaryFileName)
            .Must(NotNullOrWhitespace)
            .WithMessage(MessagesForValidators.NonEmptyStringFieldMessage, x => "TemporaryFileName");
      }
   }
}
