/*
 * Validates requests that add several temporary files as attachments to an exploratory test
 * result, on top of the inherited entity ID and project rules.
 */
namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Attachments.TestResult
{
   using ServiceStack.FluentValidation;
   using ralbeRio.Service.Entity.ExploratoryTesting.Attachments;
   using ralbeRio.Service.Entity.ExploratoryTesting.Attachments.TestResult;

   /// <summary>
   ///   Validates <see cref="ExploratoryTestResultAttachmentAddCollectionRequest"/> request.
   /// </summary>
   public class ExploratoryTestResultAttachmentAddCollectionRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestResultAttachmentAddCollectionRequest>
   {
      public ExploratoryTestResultAttachmentAddCollectionRequestValidator()
      {
         // Zero and negative test IDs are rejected.
         RuleFor(x => x.TestId).GreaterThan(0);

         // NotEmpty rejects a null or empty list, so at least one file must be supplied.
         RuleFor(x => x.TemporaryFiles)
            .NotEmpty();

         // Each element of the list is then checked on its own by TemporaryFileValidator.
         RuleFor(x => x.TemporaryFiles)
            .SetCollectionValidator(new TemporaryFileValidator());
      }
   }
}
