using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.File;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.File
{
#if OTHER_DTO_VERSION // written against request DTOs of another version (members these DTOs lack)
    /// <summary>
    /// An upload only has to name its project and folder.
    /// </summary>
    public class Attachments_AddValidator : AuthenticationDataRequestValidator<Attachments_Add>
    {
        public Attachments_AddValidator()
        {
            RuleFor(r => r.ProjectId).NotEmpty();
            RuleFor(r => r.FolderId).NotEmpty();
        }
    }
#endif

    /// <summary>
    /// No checks beyond the ones the AuthenticationDataRequestValidator base class applies.
    /// </summary>
    public class Attachments_DeleteValidator : AuthenticationDataRequestValidator<Attachments_Delete>
    {
        public Attachments_DeleteValidator()
        {
           
        }
    }

    public class Attachments_GetAttachmentsListValidator : AuthenticationDataRequestValidator<Attachments_GetAttachmentsList>
    {
        public Attachments_GetAttachmentsListValidator()
        {
            
        }
    }

#if OTHER_DTO_VERSION // written against request DTOs of another version (members these DTOs lack)
    /// <summary>
    /// Fetching an attachment needs only its project id here.
    /// </summary>
    public class Attachments_GetAttachmentValidator : AuthenticationDataRequestValidator<Attachments_GetAttachment>
    {
        public Attachments_GetAttachmentValidator()
        {
            RuleFor(r => r.ProjectId).NotEmpty();
        }
    }
#endif
}
