/*
 * After a bulk copy, writes one note on each new entity naming the source project, title and ID of
 * the entity it was copied from. Process does nothing unless the department preference for these
 * notes is on and the request's bulk action is one of the four copy actions. The new and old lists
 * are each sorted by Id and paired by position, so the note on the i-th lowest new Id describes
 * the i-th lowest old Id. The note text uses HTML line breaks when the rich text editor preference
 * is on and CRLF otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Common.Post
{
    public class WriteSourceIdNotes<TEntity> : IBizPostBulkRule<TEntity>
        where TEntity : class, IEntity, IIdentifiableEntity<int>, ZALNETIA.Common.Domain.Interface.IHasTitle, ZALNETIA.Common.Domain.Interface.IProjectSpecificDomainEntity
    {
        private readonly INotesRepository _notesRepository;
        private readonly IFastEditAuditRepository _fastEditAuditRepository;
        private readonly IProjectRepository _projectRepository;
        private readonly IPreferenceManager _preferenceManager;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public WriteSourceIdNotes(INotesRepository notesRepository, IFastEditAuditRepository fastEditAuditRepository, IProjectRepository projectRepository, IPreferenceManager preferenceManager,
                                              ILorbevelRequestContext lorbevelRequestContext)
        {
            _fastEditAuditRepository = fastEditAuditRepository;
            _notesRepository = notesRepository;
            _projectRepository = projectRepository;
            _preferenceManager = preferenceManager;
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public void Process(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            // Ignore if feature is not enabled for the department
            if (!_preferenceManager.GetWriteOriginalIdNotes(_lorbevelRequestContext.EntityCode, _lorbevelRequestContext.DeptId))
            {
                // The preference is checked before the bulk action, so a disabled department never
                // reaches any copy handling.
                return;
            }

            // Process only for related bulk actions based on the new & old entities
            if (_lorbevelRequestContext.BulkAction == BulkAction.CopyToAnotherActionItem ||
                _lorbevelRequestContext.BulkAction == BulkAction.CopyToAnotherDefect ||
                _lorbevelRequestContext.BulkAction == BulkAction.CopyToAnotherInspection ||
                _lorbevelRequestContext.BulkAction == BulkAction.CopyToAnotherProject)
            {
                WriteSourceIdNotesForBulkClone(newEntities, oldEntities);
            }
        }

        private void WriteSourceIdNotesForBulkClone(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            if (newEntities == null || oldEntities == null)
            {
                return;
            }

            if (!newEntities.Any() || !oldEntities.Any())
            {
                return;
            }

            // Pairing by position needs equal counts; on a mismatch no notes are written at all,
            // rather than notes for only a subset.
            if (newEntities.Count != oldEntities.Count)
            {
                return;
            }

            string EntityCodeString = _lorbevelRequestContext.EntityCode.ToString();
            // OrderBy and ToList build new lists bound to the locals, so the caller's lists keep
            // their order. Example: new Ids 12, 11 and old Ids 5, 4 pair 11 with 4 and 12 with 5.
            newEntities = newEntities.OrderBy(x => x.Id).ToList();
            oldEntities = oldEntities.OrderBy(x => x.Id).ToList();

            for (var i = 0; i < newEntities.Count; i++)
            {
                // The rich text preference is read again for each entity, with the request's
                // department each time.
                string description = GetSourceNoteDescription(oldEntities[i], IsRteEnabled(_lorbevelRequestContext.DeptId));

                // Each note goes on the new entity's Id, under the request's entity code and user.
                _notesRepository.AddNote(newEntities[i].Id, EntityCodeString, "Notes", description, _lorbevelRequestContext.UserId, 0);
            }
        }

        private bool IsRteEnabled(int DeptId)
        {
            return _preferenceManager.GetRichTextEditorEnabledForOther(DeptId);
        }

        private string GetSourceNoteDescription(TEntity oldEntity, bool isRteEnabled)
        {
            // The lowercased entity name is used four times in the text, e.g. "defect" gives "This
            // defect was copied from another defect.".
            string entity = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(_lorbevelRequestContext.EntityCode).ToLower();
            string breakStr = isRteEnabled ? "<br />" : "\r\n";

            // Two line breaks follow the first sentence, leaving a blank line before the three
            // "Source" lines for project name, title and Id of the old entity.
            return string.Format("This {0} was copied from another {1}.{2}{3}Source project name: {4}{5}Source {6} title: {7}{8}Source {9} ID: {10}", entity, entity, breakStr, breakStr, GetProjectName(oldEntity.ProjectId), breakStr, entity,
                            oldEntity.Title, breakStr, entity, oldEntity.Id);
        }

        private string GetProjectName(int projectId)
        {
            // A zero or negative project id yields an empty name without a repository call.
            if (projectId <= 0)
            {
                return string.Empty;
            }

            var project = _projectRepository.Get(projectId);

            // Casting to object makes this a reference null check, whatever == operator the
            // project type defines.
            if ((object)project != null)
            {
                return project.ProjName ?? string.Empty;
            }

            return string.Empty;
        }
    }
}
