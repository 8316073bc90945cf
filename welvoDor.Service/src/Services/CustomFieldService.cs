/*
 * Serves four SOAP operations on custom fields: loading the fields of an entity, adding a field,
 * adding a field with choice-list values, and deleting a field. Each operation runs inside
 * ExecuteRequest from the base class under its operation name and times itself with a Profiler
 * that is finished in a finally block. Each one turns the request's entity text into an EntityCode
 * and records it in the shared request context before calling the custom field manager. Add and
 * delete find an existing field by entity code and field number through GetFieldId, where 0 means
 * no match. Load may call FillContext for other projects, so it changes the shared context that
 * later steps read.
 */
namespace welvoDor.Service.Services
{
    using System.Collections.Generic;
    using System.Linq;
    using ZALNETIA.Core.Contracts.Business;
    using ZALNETIA.Core.Contracts.Manager;
    using welvoDor.Host.Security.Interfaces;
    using welvoDor.Service.Contracts;
    using welvoDor.Service.Entity.DTO.CustomField;
    using welvoDor.Service.Entity.DataObjects;

    public class CustomFieldService : SecureRequestServiceBase
    {
        private readonly ICustomFieldManager _customFieldManager;
        /// <summary>
        /// Handed to every Profiler this class creates, so each operation's timing is logged
        /// through it.
        /// </summary>
        private readonly IPerfLogsManager _perfLogsManager;
        private readonly IDtoMapper _mapper;
        /// <summary>
        /// Kept here as well as being passed to the base, because the operations use it directly to
        /// record entity info and to switch projects.
        /// </summary>
        private readonly IContextProvider _contextProvider;

        public CustomFieldService(
            IBasicAuthenticator basicAuthenticator,
            IContextProvider contextProvider,
            ICustomFieldManager customFieldManager,
            IPerfLogsManager perfLogsManager,
            IDtoMapper mapper)
            : base(basicAuthenticator, contextProvider)
        {
            _customFieldManager = customFieldManager;
            _perfLogsManager = perfLogsManager;
            _mapper = mapper;
            _contextProvider = contextProvider;
        }

        /// <summary>
        /// Returns the fields of the current project and, for entities that are not
        /// department-specific, the fields of each other project in ProjIds. For example, with
        /// current project 5 and ProjIds {5, 8}, the result holds project 5's fields followed by
        /// project 8's.
        /// </summary>
        public CustomFields_LoadResponse Any(CustomFields_Load request)
        {
            return ExecuteRequest(request, "CustomFields_Load", (r) =>
            {
                var profiler = new Profiler.Profiler("Service.CustomFields_Load", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    // The entity text is converted in two steps, and a value that is not
                    // recognised ends as EntityCode.None.
                    var entityCode = ZALNETIA.Common.Constants.EntityCodeUtilities.PrepareEntityCode(r.Entity);
                    var entity = ZALNETIA.Common.Constants.EntityCodeUtilities.ToEntityCode(entityCode);
                    if (entity == ZALNETIA.Common.Constants.EntityCode.None)
                    {
                        // An unknown entity gives an empty response rather than an error.
                        return new CustomFields_LoadResponse();
                    }

                    // Passing null clears FKId in the context, because these calls address a kind
                    // of entity rather than one record.
                    _contextProvider.SetEntityInfo(entity, null);

                    // Materialised into a list so that the fields of other projects can be
                    // appended to it below.
                    var customFields = _customFieldManager.GetCustomFields(entity).ToList();

                    // Department-specific entities are loaded once. Other entities are also loaded
                    // for each extra project id, in addition to the current project.
                    if (!ZALNETIA.Common.Constants.EntityCodeUtilities.IsDeptSpecificEntity(entity))
                    {
                        // A null or empty ProjIds limits the result to the current project.
                        if (r.AuthenticationData.ProjIds != null && r.AuthenticationData.ProjIds.Any())
                        {
                            // Read once before the loop, because FillContext changes ProjId inside
                            // it; each id is therefore compared with the project the request
                            // started on.
                            var currentProjId = _contextProvider.RequestContext.ProjId;
                            foreach (var projId in r.AuthenticationData.ProjIds)
                            {
                                // Skips the project already loaded so its fields are not added
                                // twice. Repeated ids in ProjIds that differ from the current
                                // project are still loaded once for each repeat.
                                if (projId == currentProjId)
                                {
                                    continue;
                                }
                                // Switches the shared request context to each project in turn.
                                // After the loop, the context stays on the last project loaded.
                                _contextProvider.FillContext(r.AuthenticationData.UserId, projId);
                                // FillContext throws for an unknown project or one outside the
                                // user's allowed projects. That exception ends the whole load with
                                // no partial result, while the finally block still finishes the
                                // profiler.
                                customFields.AddRange(_customFieldManager.GetCustomFields(entity));
                            }
                        }
                    }

                    // The combined domain list from all projects is converted to SOAP objects in
                    // one pass.
                    var result = _mapper.MapToSoapObject<ZALNETIA.Common.Domain.CustomField, CustomField>(customFields).ToList();
                    return new CustomFields_LoadResponse() { Result = result };
                }
                finally
                {
                    // Runs on early returns and on exceptions, so every profile that was started
                    // is finished.
                    profiler.Finish();
                }
            });
        }

        /// <summary>
        /// Creates the field, replaces it, or updates it in place, and returns the resulting field
        /// id.
        /// </summary>
        public CustomFields_AddResponse Any(CustomFields_Add request)
        {
            return ExecuteRequest(request, "CustomFields_Add", (r) =>
            {
                var profiler = new Profiler.Profiler("Service.CustomFields_Add", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                // Stays 0 when the entity is unknown, and that 0 is what the response returns.
                var zalnetiaCustomFieldFieldId = 0;

                try
                {
                    var entityCode = ZALNETIA.Common.Constants.EntityCodeUtilities.PrepareEntityCode(r.CustomField.EntityCode);
                    var entity = ZALNETIA.Common.Constants.EntityCodeUtilities.ToEntityCode(entityCode);
                    if (entity == ZALNETIA.Common.Constants.EntityCode.None)
                    {
                        return new CustomFields_AddResponse();
                    }
                    _contextProvider.SetEntityInfo(entity, null);

                    // Mapped before the lookup, with the request's ProjId passed to the mapper. A
                    // new or replacing field uses this whole object, but a same-type update takes
                    // only four of its values.
                    var customField = _mapper.MapFromSoapObject<CustomField, ZALNETIA.Common.Domain.CustomField>(r.CustomField, r.AuthenticationData.ProjId);

                    // An existing field with the same entity and number turns this add into an
                    // update, or into a replacement when the type differs.
                    var customFieldId = this.GetFieldId(entityCode, r.CustomField.CustomFieldNbr);

                    if (customFieldId != 0)
                    {
                        // The field type stored on the existing field is compared with the type in
                        // the request, not with the mapped object.
                        var customFieldObj = _customFieldManager.Get(customFieldId);
                        // A change of field type removes the field and creates it again, so it
                        // gets a new id. A same-type call updates only the size, name, type and
                        // required flag.
                        if (customFieldObj.FieldType != r.CustomField.FieldType)
                        {
                            _customFieldManager.Remove(customFieldId);
                            zalnetiaCustomFieldFieldId = _customFieldManager.AddCustomField(customField).Id;
                        }
                        else
                        {
                            customFieldObj.FieldSize = customField.FieldSize;
                            customFieldObj.Name = customField.Name;
                            customFieldObj.FieldType = customField.FieldType;
                            customFieldObj.IsRequired = customField.IsRequired;
                            zalnetiaCustomFieldFieldId = _customFieldManager.UpdateCustomField(customFieldObj).Id;
                        }
                    }
                    else
                    {
                        zalnetiaCustomFieldFieldId = _customFieldManager.AddCustomField(customField).Id;
                    }
                }
                finally
                {
                    profiler.Finish();
                }

                // Reached only when no early return happened. The id comes from the created field,
                // the replacing field, or the updated field.
                return new CustomFields_AddResponse() { Result = zalnetiaCustomFieldFieldId };
            });
        }

        /// <summary>
        /// Follows the same create, replace or update flow as CustomFields_Add, but carries the
        /// request's LookUpsValues and uses the longer AddCustomField overload.
        /// </summary>
        public CustomFields_AddLookUpResponse Any(CustomFields_AddLookUp request)
        {
            return ExecuteRequest(request, "CustomFields_AddLookUp", (r) =>
            {
                var profiler = new Profiler.Profiler("Service.CustomFields_AddLookUp", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                var zalnetiaCustomFieldFieldId = 0;

                try
                {
                    var entityCode = ZALNETIA.Common.Constants.EntityCodeUtilities.PrepareEntityCode(r.CustomField.EntityCode);
                    var entity = ZALNETIA.Common.Constants.EntityCodeUtilities.ToEntityCode(entityCode);
                    if (entity == ZALNETIA.Common.Constants.EntityCode.None)
                    {
                        return new CustomFields_AddLookUpResponse();
                    }
                    _contextProvider.SetEntityInfo(entity, null);

                    var customField = _mapper.MapFromSoapObject<CustomField, ZALNETIA.Common.Domain.CustomField>(r.CustomField, r.AuthenticationData.ProjId);
                    // Choice-list values go with a newly created field, and the same-type update
                    // path copies them onto the existing field.
                    customField.Values = r.LookUpsValues;

                    var customFieldId = this.GetFieldId(entityCode, r.CustomField.CustomFieldNbr);

                    if (customFieldId != 0)
                    {
                        var customFieldObj = _customFieldManager.Get(customFieldId);
                        if (customFieldObj.FieldType != r.CustomField.FieldType)
                        {
                            _customFieldManager.Remove(customFieldId);
                            // Uses the same fixed extra arguments as the new-field path below, so
                            // replacing a field and creating one go through the same overload.
                            zalnetiaCustomFieldFieldId = _customFieldManager.AddCustomField(customField, false, string.Empty, true, string.Empty, string.Empty).Id;
                        }
                        else
                        {
                            customFieldObj.FieldSize = customField.FieldSize;
                            customFieldObj.Name = customField.Name;
                            customFieldObj.FieldType = customField.FieldType;
                            customFieldObj.IsRequired = customField.IsRequired;
                            customFieldObj.Values = customField.Values;

                            zalnetiaCustomFieldFieldId = _customFieldManager.UpdateCustomField(customFieldObj).Id;
                        }
                    }
                    else
                    {
                        zalnetiaCustomFieldFieldId = _customFieldManager.AddCustomField(customField, false, string.Empty, true, string.Empty, string.Empty).Id;
                    }
                }
                finally
                {
                    profiler.Finish();
                }

                return new CustomFields_AddLookUpResponse() { Result = zalnetiaCustomFieldFieldId };
            });
        }

        /// <summary>
        /// Takes the entity from the request's Entity text and the number from CustomFieldNumber,
        /// rather than from a CustomField object as the add operations do. The response carries no
        /// data.
        /// </summary>
        public CustomFields_DeleteResponse Any(CustomFields_Delete request)
        {
            return ExecuteRequest(request, "CustomFields_Delete", (r) =>
            {
                var profiler = new Profiler.Profiler("Service.CustomFields_Delete", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    var entityCode = ZALNETIA.Common.Constants.EntityCodeUtilities.PrepareEntityCode(r.Entity);
                    var entity = ZALNETIA.Common.Constants.EntityCodeUtilities.ToEntityCode(entityCode);
                    if (entity == ZALNETIA.Common.Constants.EntityCode.None)
                    {
                        return new CustomFields_DeleteResponse();
                    }

                    _contextProvider.SetEntityInfo(entity, null);
                    // A number with no matching field gives id 0, and the delete is skipped
                    // without an error.
                    int customFieldId = this.GetFieldId(entityCode, r.CustomFieldNumber);

                    if (customFieldId != 0)
                    {
                        _customFieldManager.Remove(customFieldId);
                    }
                }
                finally
                {
                    profiler.Finish();
                }

                return new CustomFields_DeleteResponse();
            });
        }

        /// <summary>
        /// Returns 0 when no field matches. The first match is used if several share the same
        /// entity code and number.
        /// </summary>
        private int GetFieldId(string entityCode, int fieldNbr)
        {
            // The predicate compares the prepared entity code string, so a field matches only if
            // its stored EntityCode equals that prepared form exactly and its Number equals
            // fieldNbr.
            var field = _customFieldManager.GetCollection(x => x.EntityCode == entityCode && x.Number == fieldNbr).FirstOrDefault();

            if (field == null)
            {
                return 0;
            }

            return field.Id;
        }
    }
}
