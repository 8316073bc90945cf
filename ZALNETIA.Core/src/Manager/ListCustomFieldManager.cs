/*
 * Manages the custom fields of a list, each stored as a Metadata row whose UserId and ProjectId
 * are zero. AddField, UpdateField and ResetField share one write pipeline: an optional validator
 * (skipped for no-access or system users), optional biz-logic PreProcess, a repository Update,
 * then PostProcess. Reads go through GetFieldsInternal, which selects a list's rows by type code
 * and column number and hides Custom- or Field-named rows whose Name still equals their Caption.
 * Every field returned by AddField, UpdateField, GetById and GetFields is then enriched in place
 * by ProcessFields before it is handed back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using ServiceStack.Text;

namespace ZALNETIA.Core.Manager
{
    public class ListCustomFieldManager : IListCustomFieldManager
    {
        private readonly IMetadataRepository _metadataRepository;
        private readonly IDomainValidator<ListCustomField> _domainValidator;

        private readonly IBizLogic<ListCustomField> _bizLogic;

        private readonly ILorbevelRequestContext _requestContext;

        private readonly IDomainMapper _mapper;

        private readonly IValidationManager _validationManager;

        private readonly IComboboxManager _comboboxManager;

        public ListCustomFieldManager(
            IMetadataRepository metadataRepository,
            IDomainValidator<ListCustomField> domainValidator,
            IBizLogic<ListCustomField> bizLogic,
            ILorbevelRequestContext requestContext,
            IDomainMapper mapper,
            IValidationManager validationManager,
            IComboboxManager comboboxManager)
        {
            _metadataRepository = metadataRepository;
            _domainValidator = domainValidator;
            _bizLogic = bizLogic;
            _requestContext = requestContext;
            _mapper = mapper;
            _validationManager = validationManager;
            _comboboxManager = comboboxManager;
        }

        public ListCustomField AddField(ListCustomField entity)
        {
            // Validation is skipped only when the context flags a no-access or system user; a null
            // context flags neither, so a present validator still runs. The null second argument
            // is the original field, since nothing exists yet.
            if (_requestContext?.IsNoAccessUser != true && _requestContext?.IsSystemUser != true)
            {
                _domainValidator?.Validate(entity, null);
            }

            if (_bizLogic != null)
            {
                // PreProcess may return a different instance, so its result replaces entity for
                // the mapping and lookup below.
                entity = _bizLogic.PreProcess(entity, null);
            }

            string entityCode = _requestContext?.ListTypeCode;
            if (string.IsNullOrWhiteSpace(entityCode))
            {
                throw new Exception("ListTypeCode is missing in the request context.");
            }

            // AddField does not insert a row: it finds the existing placeholder row whose Name the
            // helper derives from FieldNumber, within the current list type, and overwrites it.
            string existingFieldName = ListCustomFieldHelper.GetFieldNameByNumber(entity.FieldNumber);

            // Get the existing metadata
            var items = _metadataRepository.GetCollection(
                x => x.UserId == 0 && x.ProjectId == 0 && x.EntityCode == entityCode && x.Name == existingFieldName);

            var existingMetadata = items.FirstOrDefault();

            if (existingMetadata == null)
            {
                throw new Exception(
                    $"Unable to find a field with number '{entity.FieldNumber}' for List '{entityCode}'");
            }

            var metadata = _mapper.Map<ListCustomField, Metadata>(entity);
            // Copying the placeholder's Id makes Update target that row instead of whatever Id the
            // incoming entity carried.
            metadata.Id = existingMetadata.Id;
            var updatedMetadata = _metadataRepository.Update(metadata);
            var result = _mapper.Map<Metadata, ListCustomField>(updatedMetadata);

            _bizLogic?.PostProcess(result, null);

            // The freshly updated row is passed as the metadata source, so choice values are read
            // from the saved state.
            ProcessFields(new List<ListCustomField> { result }, new List<Metadata> { updatedMetadata });

            return result;
        }

        public ListCustomField UpdateField(ListCustomField entity)
        {
            ListCustomField originalField = null;
            // The stored field is loaded only when a validator or biz logic exists, because only
            // they consume the original.
            if (_domainValidator != null || _bizLogic != null)
            {
                originalField = _mapper.Map<Metadata, ListCustomField>(_metadataRepository.Get(entity.Id));
            }

            if (_requestContext?.IsNoAccessUser != true && _requestContext?.IsSystemUser != true)
            {
                _domainValidator?.Validate(entity, originalField);
            }

            if (_bizLogic != null)
            {
                entity = _bizLogic.PreProcess(entity, originalField);
            }

            var metadata = _mapper.Map<ListCustomField, Metadata>(entity);
            // Update relies on the Id carried by the incoming entity to pick the row.
            var updatedMetadata = _metadataRepository.Update(metadata);
            var result = _mapper.Map<Metadata, ListCustomField>(updatedMetadata);

            _bizLogic?.PostProcess(result, originalField);

            ProcessFields(new List<ListCustomField> { result }, new List<Metadata> { updatedMetadata });

            return result;
        }

        public void ResetField(string listTypeCode, int id)
        {
            // The lookup goes through GetFieldsInternal, so a field whose Custom- or
            // Field-prefixed name still equals its caption is hidden and this throws as not found.
            var fieldToRest = GetFieldsInternal(listTypeCode, id).FirstOrDefault();

            if (fieldToRest == null)
            {
                throw new Exception($"The entity {nameof(ListCustomField)} with the ID {id} was not found.");
            }

            var entity = _mapper.Map<Metadata, ListCustomField>(fieldToRest);
            if (_requestContext?.IsNoAccessUser != true && _requestContext?.IsSystemUser != true)
            {
                // The current state is passed as the original with a null new entity, matching the
                // argument order used by the add and update paths.
                _domainValidator?.Validate(null, entity);
            }

            // The value returned by PreProcess is ignored here; the reset always works on the
            // loaded row.
            _bizLogic?.PreProcess(null, entity);


            // The loaded Metadata object is reset to fixed defaults and written back, keeping its
            // Id and ColNbr.
            fieldToRest.GridName = "grd";
            fieldToRest.QuickEditSection = null;
            fieldToRest.ColNbrQuickEdit = fieldToRest.ColNbr;
            fieldToRest.Name = ListCustomFieldHelper.GetFieldNameByNumber(fieldToRest.ColNbr);
            // Caption is set equal to Name, which is the condition GetFieldsInternal uses to hide
            // Custom- or Field-prefixed rows.
            fieldToRest.Caption = fieldToRest.Name;
            fieldToRest.ColWidth = 100;
            fieldToRest.FieldType = FieldTypes.TextBox.ToString();
            fieldToRest.IsColLocked = false;
            fieldToRest.IsColVisible = true;
            fieldToRest.IsColVisibleQuickEdit = true;
            fieldToRest.IsRequired = false;
            fieldToRest.DropDownSQL = null;
            fieldToRest.RowHeight = 300;
            fieldToRest.DefaultValue = null;
            fieldToRest.Formula = null;
            fieldToRest.MinValue = 0;
            fieldToRest.MaxValue = 0;
            fieldToRest.IsFieldBasedChoiceList = false;
            fieldToRest.BasedOnGridId = 0;
            fieldToRest.IsDetailedLinkVisible = false;
            fieldToRest.DBConnection = "Local";
            fieldToRest.ColDescription = null;
            fieldToRest.AllowGrouping = false;
            fieldToRest.DisplayWidthPx = null;
            fieldToRest.IsInternalUseOnly = false;
            fieldToRest.RptColWidth = null;
            fieldToRest.RptColDataType = null;
            fieldToRest.SubFormName = null;

            // Update in repository
            _metadataRepository.Update(fieldToRest);

            // PostProcess receives the field as it was before the reset, not the reset values.
            _bizLogic?.PostProcess(null, entity);
        }

        public ListCustomField GetById(string listTypeCode, int id)
        {
            var fieldToBind = GetFieldsInternal(listTypeCode, id).FirstOrDefault();

            if (fieldToBind == null)
            {
                throw new Exception($"The entity {nameof(ListCustomField)} with the ID {id} was not found.");
            }

            var result = _mapper.Map<Metadata, ListCustomField>(fieldToBind);
            ProcessFields(new List<ListCustomField> { result }, new List<Metadata> { fieldToBind });

            return result;
        }

        /// <summary>
        /// Unlike GetById, an unknown list type code yields an empty sequence rather than an
        /// exception.
        /// </summary>
        public IEnumerable<ListCustomField> GetFields(string listTypeCode)
        {
            var rawFields = GetFieldsInternal(listTypeCode);

            var fields = _mapper.Map<IEnumerable<Metadata>, IEnumerable<ListCustomField>>(rawFields).ToList();

            ProcessFields(fields, rawFields);

            return fields;
        }

        /// <summary>
        /// An id of 0 means no id filter, so all of the list's shared fields with ColNbr up to 125
        /// are returned, ordered by ColNbr.
        /// </summary>
        private List<Metadata> GetFieldsInternal(string listTypeCode, int id = 0)
        {
            var result = new List<Metadata>();

            var items = _metadataRepository
                .GetCollection(
                    x => (id == 0 || x.Id == id) && x.ListTypeCode == listTypeCode && x.ProjectId == 0
                                                 && x.UserId == 0 && x.ColNbr <= 125)
                .OrderBy(x => x.ColNbr).ToList();

            // For columns 1 to 35, the stored name is kept in ListColName and Name is temporarily
            // set to "Field" plus the column number, so the filter below judges these by their
            // column-based name.
            foreach (var field in items.Where(f => f.ColNbr <= 35))
            {
                field.ListColName = field.Name;                          // save original name in ListColName
                field.Name = "Field" + field.ColNbr;
            }

            // A row is kept when its name has neither prefix, or has one of them and differs from
            // its caption. Example: ColNbr 7 with Caption "Field7" becomes Name "Field7", equals
            // its caption and is dropped; with Caption "Priority" it is kept.
            result.AddRange(items
                .Where(m => (m.Name.StartsWith("Custom") && m.Name != m.Caption) ||
                            (m.Name.StartsWith("Field") && m.Name != m.Caption) ||
                            (!m.Name.StartsWith("Custom") &&
                             !m.Name.StartsWith("Field"))));

            // Only the kept rows get their stored name back from ListColName.
            foreach (var field in result.Where(x => x.ColNbr <= 35))
            {
                field.Name = field.ListColName;                        // copy original name to result item name
            }

            return result;
        }

        /// <summary>
        /// Both steps modify the given ListCustomField objects in place; grids supplies the raw
        /// rows matched to them by Id.
        /// </summary>
        private void ProcessFields(List<ListCustomField> fields, List<Metadata> grids)
        {
            FillBaseGridValues(fields);

            FillChoiceValues(fields, grids);
        }

        private void FillBaseGridValues(List<ListCustomField> fields)
        {
            // Only fields with a positive BasedOnGridId are enriched; with none, no repository
            // query is made.
            var basedFields = fields.Where(x => x.BasedOnGridId.HasValue && x.BasedOnGridId > 0).ToList();

            if (!basedFields.Any())
            {
                return;
            }

            var childGridsIds = basedFields.Select(x => x.BasedOnGridId).Distinct().ToArray();
            // One query fetches all referenced grid rows, using the distinct ids gathered above.
            var childMetadata = _metadataRepository.GetCollection(x => childGridsIds.Contains(x.Id)).ToList();

            foreach (var basedField in basedFields)
            {
                var gridMetadata = childMetadata.FirstOrDefault(x => x.Id == basedField.BasedOnGridId);

                if (gridMetadata != null)
                {
                    // TargetScreen and TargetField are JSON-serialized Combobox objects; fields
                    // whose grid row is missing keep their existing values.
                    basedField.TargetScreen = JsonSerializer.SerializeToString(
                        new Combobox
                        {
                            Value = gridMetadata.EntityCode,
                            Caption = EntityCodeUtilities.GetUserFriendlyEntityNamePlural(gridMetadata.EntityCode)
                        });

                    basedField.TargetField = JsonSerializer.SerializeToString(
                        new Combobox
                        {
                            Value = gridMetadata.Name,
                            Caption = gridMetadata.Caption
                        });
                }
            }
        }

        private void FillChoiceValues(List<ListCustomField> fields, List<Metadata> grids)
        {
            // Only drop-down and list-view fields carry choice values.
            var fieldsWithLookups = fields.Where(x => x.FieldType == FieldTypes.DropDown || x.FieldType == FieldTypes.ListView).ToList();

            if (!fieldsWithLookups.Any())
            {
                return;
            }

            // Matching rows come from the passed-in metadata rather than a new repository query.
            var metadataWithLookups = grids.Where(x => fieldsWithLookups.Select(f => f.Id).Contains(x.Id)).ToList();

            foreach (var field in fieldsWithLookups)
            {
                var metadata = metadataWithLookups.FirstOrDefault(x => x.Id == field.Id);
                if (metadata != null)
                {
                    var comboboxValues = _comboboxManager.GetComboboxValues(metadata);
                    // Only each choice's Value is kept, one per line, joined with
                    // Environment.NewLine.
                    field.Values = string.Join(Environment.NewLine, comboboxValues.Select(x => x.Value));
                }
            }
        }
    }
}
