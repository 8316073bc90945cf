/*
 * Validates requests that delete several named attachments from an exploratory test result, adding
 * a positive test ID and a non-empty file-name list to the inherited rules.
 */
namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Attachments.TestResult
{
   using ServiceStack.FluentValidation;
   using ralbeRio.Service.Entity.ExploratoryTesting.Attachments.TestResult;

   /// <summary>
   ///   Validates <see cref="ExploratoryTestResultAttachmentDeleteCollectionRequest"/> request.
   /// </summary>
   public class ExploratoryTestResultAttachmentDeleteCollectionRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestResultAttachmentDeleteCollectionRequest>
   {
      public ExploratoryTestResultAttachmentDeleteCollectionRequestValidator()
      {
         RuleFor(x => x.TestId).GreaterThan(0);

         // A null list or a list with no names fails here.
         RuleFor(x => x.FileNames)
            .NotEmpty();

         // Each entry is then checked by NonEmptyStringValidator, constructed with "FileName" as
         // its field label.
         RuleFor(x => x.FileNames)
            .SetCollectionValidator(new NonEmptyStringValidator("FileName"));
      }
   }
}
