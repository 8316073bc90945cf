/*
 * Post-save rule that runs the rich-text field values of a saved entity through the base64 image
 * helper. It first checks that the rich text editor is enabled for the entity code and department.
 * It then takes the editor-type fields from project metadata and passes each non-blank string
 * value to the helper with the request's department, project, user and list context. If any value
 * comes back different, it writes the entity back once.
 */
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Extensions;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IIdentifiableEntity.Post {
    public class ProcessImagesInRteFields<TEntity> : IBizPostRule<TEntity> where TEntity : class, IEntity, IIdentifiableEntity<int>, new() {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IDataRepository<TEntity, int> _entityRepository;
        private readonly IPreferenceManager _preferenceManager;
        private readonly IMetadataManager _metadataManager;

        private readonly IBase64ImageHelper _base64ImageHelper;
        public ProcessImagesInRteFields(ILorbevelRequestContext requestContext, IDataRepository<TEntity, int> entityRepository, IPreferenceManager preferenceManager,
            IMetadataManager metadataManager, IBase64ImageHelper base64ImageHelper) {
            _requestContext = requestContext;
            _entityRepository = entityRepository;
            _preferenceManager = preferenceManager;
            _metadataManager = metadataManager;
            _base64ImageHelper = base64ImageHelper;
        }

        public void Process(TEntity newEntity, TEntity oldEntity) {
            //Guard: Nothing to do when entity is null. Not supposed to be so by the way.
            if (newEntity == null) 
                return;

            var entityCode = (newEntity).GetEntityCode();
            // When the preference is off, the entity is left untouched and no second write
            // happens.
            if (!_preferenceManager.GetRichTextEditorEnabled(entityCode, _requestContext.DeptId))
                return;

            // Lists take their fields from the list definition chosen by ListTypeCode, while other
            // entity codes use the project fields. Only the Editor and RteFieldIdeaPagesNotes
            // field types are kept.
            var rteFields = (entityCode == EntityCode.Lists
                ? _metadataManager.GetProjectFieldsForList(_requestContext.ProjId, _requestContext.ListTypeCode)
                : _metadataManager.GetProjectFields(entityCode, _requestContext.ProjId)).Where(x => x.FieldType == FieldTypes.Editor.ToString() ||
                                                                                                          x.FieldType == FieldTypes.RteFieldIdeaPagesNotes.ToString()).ToList();

            // The repository update runs only when at least one field changed.
            if (ProcessRteFields(rteFields, newEntity)) {
                _entityRepository.Update(newEntity);
            }
        }

        /// <summary>
        /// Returns true if any property was rewritten. Changes are applied to the passed object
        /// through reflection, not saved, so the caller decides whether to persist them.
        /// </summary>
        public bool ProcessRteFields<T>(List<ZALNETIA.Common.Domain.Metadata> rteFields, T entity) where T : IEntity, IIdentifiableEntity<int> {
            var hasChanges = false;
            var entityType = entity.GetType();
            // ListManagerId is read only for List entities; all other entities pass 0.
            var listManagerId = (entity as ZALNETIA.Common.Domain.List)?.ListManagerId ?? default(int);

            // A field named NotesDescription, in any letter case, is skipped.
            foreach (var fld in rteFields.Where(fld => !string.Equals(fld.Name, "NotesDescription", System.StringComparison.CurrentCultureIgnoreCase))) {
                // This does not need to be tested, Metadata should never produce such files.
                var prop = entityType.GetProperty(fld.Name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
                // Metadata fields with no matching public instance property are skipped.
                if (prop == null)
                    continue;

                // We only process string property values.
                var propValue = prop.GetValue(entity) as string;
                // Non-string properties yield null here and are skipped, like blank strings.
                if (string.IsNullOrWhiteSpace(propValue))
                    continue;

                var newValue = _base64ImageHelper.ReplaceBase64Images(_requestContext.DeptId, _requestContext.ProjId, _requestContext.UserId, propValue,
                                                                        fld.Name, fld.Caption, entity.Id, entity.GetEntityCode(), listManagerId, _requestContext.ListTypeCode);

                // This is an ordinal string comparison, so only a helper result that differs from
                // the input counts as a change.
                if (propValue != newValue) {
                    // In case there were images processed.
                    prop.SetValue(entity, newValue);
                    if (!hasChanges)
                        hasChanges = true;
                }
            }

            return hasChanges;
        }
    }
}
