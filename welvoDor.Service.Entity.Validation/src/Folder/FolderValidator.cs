using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.Folder;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.Folder
{
#if OTHER_DTO_VERSION // written against request DTOs of another version (members these DTOs lack)
    /// <summary>
    /// A folder needs a project, a name of 1 to 150 characters and the entity type it holds.
    /// </summary>
    public class Folders_AddValidator : AuthenticationDataRequestValidator<Folders_Add>
    {
        public Folders_AddValidator()
        {
            RuleFor(r => r.ProjectId).NotEmpty();
            RuleFor(r => r.Folder).NotNull();
            RuleFor(r => r.Folder.Name).NotNull();
            RuleFor(r => r.Folder.Name).NotEmpty();
            RuleFor(r => r.Folder.Name).MinimumLength(1);
            RuleFor(r => r.Folder.Name).MaximumLength(150);
            RuleFor(r => r.Folder.EntityType).NotEmpty();
        }
    }

    public class Folders_DeleteValidator : AuthenticationDataRequestValidator<Folders_Delete>
    {
        public Folders_DeleteValidator()
        {
            RuleFor(r => r.FolderIds).NotNull();
            RuleFor(r => r.FolderIds).Must(f => f.Length > 0).When(r => r.FolderIds != null);
        }
    }

    /// <summary>
    /// Folders are listed per project and per entity type.
    /// </summary>
    public class Folders_LoadByCriteriaValidator : AuthenticationDataRequestValidator<Folders_LoadByCriteria>
    {
        public Folders_LoadByCriteriaValidator()
        {
            RuleFor(r => r.FolderFilterSettings).NotNull();
            RuleFor(r => r.FolderFilterSettings.ProjectId).NotEmpty();
            RuleFor(r => r.FolderFilterSettings.EntityType).NotEmpty();
        }
    }
#endif

    public class Folders_LoadValidator : AuthenticationDataRequestValidator<Folders_Load>
    {
        public Folders_LoadValidator()
        {
            RuleFor(r => r.FolderId).NotEmpty();
        }
    }

#if OTHER_DTO_VERSION // written against request DTOs of another version (members these DTOs lack)
    /// <summary>
    /// Update checks only Name, so the folder's entity type is not re-checked.
    /// </summary>
    public class Folders_UpdateValidator : AuthenticationDataRequestValidator<Folders_Update>
    {
        public Folders_UpdateValidator()
        {
            RuleFor(r => r.Folder).NotNull();
            RuleFor(r => r.Folder.Name).NotNull();
            RuleFor(r => r.Folder.Name).NotEmpty();
            RuleFor(r => r.Folder.Name).MinimumLength(1);
            RuleFor(r => r.Folder.Name).MaximumLength(150);
        }
    }
#endif
}
