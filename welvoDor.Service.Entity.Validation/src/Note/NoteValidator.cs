/*
 * Validates note requests for add, delete, list, get and update. Lists are filtered by project,
 * entity and entity type inside NoteFilterSettings. Single gets and updates are scoped by the
 * ProjectId on the request.
 */
using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.Note;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.Note
{
    public class Notes_AddValidator : AuthenticationDataRequestValidator<Notes_Add>
    {
        public Notes_AddValidator()
        {
            RuleFor(r => r.ProjectId).NotEmpty();
            RuleFor(r => r.FolderId).NotEmpty();
        }
    }

    public class Notes_DeleteValidator : AuthenticationDataRequestValidator<Notes_Delete>
    {
        public Notes_DeleteValidator()
        {
            // Only null is rejected, so an empty NoteIds array passes.
            RuleFor(r => r.NoteIds).NotNull();
        }
    }

    public class Notes_GetListValidator : AuthenticationDataRequestValidator<Notes_GetList>
    {
        public Notes_GetListValidator()
        {
            RuleFor(r => r.NoteFilterSettings).NotNull();
            RuleFor(r => r.NoteFilterSettings.ProjectId).NotEmpty();
            RuleFor(r => r.NoteFilterSettings.EntityId).NotEmpty();
            RuleFor(r => r.NoteFilterSettings.EntityTypeId).NotEmpty();
        }
    }

    public class Notes_GetValidator : AuthenticationDataRequestValidator<Notes_Get>
    {
        public Notes_GetValidator()
        {
            RuleFor(r => r.ProjectId).NotEmpty();
            RuleFor(r => r.NoteId).NotEmpty();
        }
    }

    public class Notes_UpdateValidator : AuthenticationDataRequestValidator<Notes_Update>
    {
        public Notes_UpdateValidator()
        {
            RuleFor(r => r.ProjectId).NotEmpty();
            RuleFor(r => r.Note).NotNull();
            RuleFor(r => r.Note.Note).NotNull();
            RuleFor(r => r.Note.Note).NotEmpty();
            RuleFor(r => r.Note.Note).MinimumLength(1);
            // Note text must be 1 to 1000 characters. A 1001-character note fails here and a
            // whitespace-only note fails NotEmpty. A null note fails both NotNull and NotEmpty,
            // while the length rules skip it.
            RuleFor(r => r.Note.Note).MaximumLength(1000);
        }
    }
}
