/*
 * Serves list custom field definitions for the list type in the current request context
 * (`_requestContext.ListTypeCode`), and the UI configuration for listing and editing them. Read
 * requests fetch through the field manager, and mapping to response DTOs goes through the DTO
 * mapper. Post, Patch and Delete first call `CheckAccess` for manager access on lists and then
 * call the manager. Editor configuration comes in two steps. The static editor config names the
 * workflow fields, and the workflow endpoint reads their "name=value" strings back to decide which
 * extra edit fields to return and whether the field number can be edited. Every endpoint except
 * the field-type combobox does all of its work inside the base class's `ExecuteRequest` wrapper.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.Config;
using ralbeRio.Service.Entity.UI.CustomField;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ralbeRio.Service.Entity.UI.Field.Edit.Workflow;
using ralbeRio.Service.Entity.UI.ListCustomField;
using ServiceStack;
using System;
using System.Collections.Generic;
using System.Linq;
using FieldTypeHelper = ZALNETIA.Common.Constants.FieldTypeHelper;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Request service whose public Get, Post, Patch and Delete overloads are told apart by request
    /// DTO type, while shared plumbing comes from `SecureRequestServiceBase`.
    /// </summary>
    public class ListCustomFieldService : SecureRequestServiceBase
    {
        /// <summary>
        /// The request context supplies `ListTypeCode`, `EntityCode`, `ListCaption` and `DeptId`,
        /// which scope every lookup and config built here.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IDtoMapper _mapper;
        private readonly IPreferenceManager _preferenceManager;
        private readonly IListCustomFieldManager _listCustomFieldManager;
        private readonly ISecurityProvider _securityProvider;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;

        /// <summary>
        /// Five dependencies go only to the base class. The request context goes both to the base
        /// and to a field here, and the remaining five are kept for use by this service alone.
        /// </summary>
        public ListCustomFieldService(ISecurityByRequestProvider securityByRequestProvider, 
            ILorbevelRequestContext requestContext, 
            INotificationSendContext notificationSendContext, 
            IQacServiceCache qacServiceCache, 
            ICachingContext cachingContext,
            IDtoMapper mapper, 
            IPreferenceManager preferenceManager,
            IListCustomFieldManager listCustomFieldManager,
            ISecurityProvider securityProvider,
            IGlobalSettingsProvider globalSettingsProvider) : base(securityByRequestProvider, 
                requestContext, 
                notificationSendContext, 
                qacServiceCache, 
                cachingContext)
        {
            _requestContext = requestContext;
            _mapper = mapper;
            _preferenceManager = preferenceManager;
            _listCustomFieldManager = listCustomFieldManager;
            _securityProvider = securityProvider;
            _globalSettingsProvider = globalSettingsProvider;
        }

        /// <summary>
        /// Returns every custom field of the current list type as one unpaged collection.
        /// </summary>
        public ListCustomFieldResponseCollection Get(ListCustomFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                //get all list custom fields
                var data = _listCustomFieldManager.GetFields(_requestContext.ListTypeCode).ToList();
                //map to response dtos
                var dataMapped = _mapper.MapToResponse<ListCustomFieldResponseSingle, ListCustomField>(data).OrderBy(x => x.FieldNumber).ToList();
                //convert to collection response
                var response = new ListCustomFieldResponseCollection
                {
                    Metadata = new Entity.Common.CollectionResponseMetadata
                    {
                        ResultSet = new ResultSetMetadata
                        {
                            Offset = 0,
                            Limit = dataMapped.Count,
                            Count = dataMapped.Count,
                            Total = dataMapped.Count,
                        },
                    },
                    Results = dataMapped,
                };

                return response;
            });
        }

        /// <summary>
        /// Looks up one field by the request Id, scoped to the current list type, and maps it to a
        /// single response.
        /// </summary>
        public ListCustomFieldResponseSingle Get(ListCustomFieldGetByIdRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var process = _listCustomFieldManager.GetById(_requestContext.ListTypeCode, r.Id);
                var result = _mapper.MapToResponse<ListCustomFieldResponseSingle, ListCustomField>(process);
                return result;
            });
        }

        /// <summary>
        /// Returns the column layout used to render the field listing grid.
        /// </summary>
        public ListingConfigResponse Get(ListCustomFieldListingConfigGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var result = GetListingConfig();
                return result;
            });
        }

        /// <summary>
        /// Returns the static editor layout, tabs and actions for adding or editing a field.
        /// </summary>
        public ListCustomFieldEditorConfigResponse Get(ListCustomFieldEditorConfigGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var result = GetEditorConfig();
                return result;
            });
        }

        /// <summary>
        /// Returns the edit fields for the editor's current state, built from the workflow values
        /// the client sends.
        /// </summary>
        public WorkflowResponse Get(ListCustomFieldEditorWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var result = GetEditorWorkflow(r.WorkflowValues);
                return result;
            });
        }

        /// <summary>
        /// Creates a field from the request body and returns the stored result as the manager hands
        /// it back.
        /// </summary>
        public ListCustomFieldResponseSingle Post(ListCustomFieldPostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // The access check runs before any mapping or manager call, so the add is reached
                // only if `CheckAccess` returns without throwing.
                _securityProvider.CheckAccess(AccessType.Manager, EntityCode.List);

                // The single-argument mapper overload builds a new entity purely from the request
                // values.
                var editedEntity = _mapper.MapFromRequest<ListCustomField, ListCustomFieldPostRequest>(r);

                var addedEntity = _listCustomFieldManager.AddField(editedEntity);

                return _mapper.MapToResponse<ListCustomFieldResponseSingle, ListCustomField>(addedEntity);
            });
        }

        /// <summary>
        /// Updates an existing field. The stored entity is loaded first and the request values are
        /// layered onto it, so the manager receives a complete entity.
        /// </summary>
        public ListCustomFieldResponseSingle Patch(ListCustomFieldPatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                _securityProvider.CheckAccess(AccessType.Manager, EntityCode.List);

                // The existing entity is read with the same list type and Id scoping as the by-Id
                // Get.
                var existingEntity = _listCustomFieldManager.GetById(_requestContext.ListTypeCode, r.Id);

                // The two-argument mapper overload takes `existingEntity` as its base, so values
                // the patch request does not carry come from the stored field.
                var editedEntity = _mapper.MapFromRequest<ListCustomField, ListCustomFieldPatchRequest>(r, existingEntity);

                // The response is mapped from what `UpdateField` returns, not from the locally
                // edited entity.
                var updatedEntity = _listCustomFieldManager.UpdateField(editedEntity);

                return _mapper.MapToResponse<ListCustomFieldResponseSingle, ListCustomField>(updatedEntity);
            });
        }

        /// <summary>
        /// Deleting a field is carried out as a call to the manager's `ResetField` for the current
        /// list type and Id. Nothing is returned to the caller.
        /// </summary>
        public void Delete(ListCustomFieldDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                // Same manager-on-list access check as Post and Patch, done before the manager is
                // called.
                _securityProvider.CheckAccess(AccessType.Manager, EntityCode.List);

                _listCustomFieldManager.ResetField(_requestContext.ListTypeCode, r.Id);
            });
        }

        /// <summary>
        /// Builds the options for the field type dropdown from `FieldTypeHelper`'s key/caption
        /// pairs.
        /// </summary>
        public ComboboxResponse Get(ListCustomFieldFieldTypeComboboxGetRequest request)
        {
            var fieldTypes = FieldTypeHelper.GetFieldTypes();
            // When the global settings do not report enterprise, the User and UserCombo types are
            // removed from the dictionary before the options are built, so those types are not
            // offered.
            if (!_globalSettingsProvider.IsEnterprise)
            {
                fieldTypes.Remove(FieldTypes.User);
                fieldTypes.Remove(FieldTypes.UserCombo);
            }

            // Each option's Value is the enum key's name via `ToString()`, and its Caption is the
            // dictionary value.
            var comboboxItems = fieldTypes.Select(x =>
                new ComboboxItem
                {
                    Value = x.Key.ToString(),
                    Caption = x.Value,
                }).ToList();

            // Unlike the other endpoints, the list is built before `ExecuteRequest` is called.
            // Only the response object is created inside the wrapper.
            return ExecuteRequest(request, r =>
            {
                // Count and Total both equal the number of options left after any enterprise-only
                // removals.
                var result = new ComboboxResponse
                {
                    Items = comboboxItems,
                    Count = comboboxItems.Count,
                    Total = comboboxItems.Count,
                };
                return result;
            });
        }

        #region Private Methods

        /// <summary>
        /// Builds a fixed five-column listing definition labelled with the current entity code and
        /// list caption.
        /// </summary>
        private ListingConfigResponse GetListingConfig()
        {
            var entityCode = _requestContext.EntityCode;
            var typeCode = _requestContext.ListTypeCode;
            var entityName = _requestContext.ListCaption;
            // Null, empty or whitespace-only `ListTypeCode` causes a plain `Exception`, so no
            // listing config is returned without a list type.
            if (string.IsNullOrWhiteSpace(typeCode))
            {
                throw new Exception("ListTypeCode is missing in the request context.");
            }

            var result = new ListingConfigResponse
            {
                Type = "basiclisting",
                EntityCode = entityCode.ToString(),
                EntityName = entityName,
                Columns = new List<ListingConfigColumn>
                {
                    new ListingConfigColumn
                    {
                        // Column order here is the order the five columns are sent: FieldNumber,
                        // IsRequired, FieldName, ListFieldType and FieldSize, each with a fixed
                        // pixel width.
                        Name = "FieldNumber",
                        Caption = "Field Number",
                        Type = FieldTypes.Numeric.ToString(),
                        Width = 95,
                    },
                    new ListingConfigColumn
                    {
                        Name = "IsRequired",
                        Caption = "Required",
                        Type = FieldTypes.CheckBoxField.ToString(),
                        Width = 70,
                    },
                    new ListingConfigColumn
                    {
                        Name = "FieldName",
                        Caption = "Name",
                        Type = FieldTypes.Numeric.ToString(),
                        Width = 600,
                    },
                    new ListingConfigColumn
                    {
                        Name = "ListFieldType",
                        Caption = "Type",
                        Type = FieldTypes.LookupField.ToString(),
                        Width = 150,
                    },
                    new ListingConfigColumn
                    {
                        Name = "FieldSize",
                        Caption = "Size",
                        Type = FieldTypes.LimitField.ToString(),
                        Width = 60,
                    },
                },
            };

            return result;
        }

        /// <summary>
        /// Builds the edit fields in a fixed order. First come FieldNumber, FieldName and
        /// ListFieldType, then any fields for the chosen type, and then the four checkboxes.
        /// FieldNumber starts read-only and becomes editable only when no nonzero Id was found in
        /// the workflow values.
        /// </summary>
        private WorkflowResponse GetEditorWorkflow(List<string> workflowValues)
        {
            var result = new WorkflowResponse
            {
                EditFields = new List<EditFieldResponse>(),
            };

            // FieldNumber is limited to 1 to 125 by the validation rules. That is the same number
            // as `MaxFields` in the editor config.
            result.EditFields.Add
            (
                new EditFieldResponse
                {
                    Name = "FieldNumber",
                    Caption = "Field Number",
                    Type = FieldTypes.Numeric.ToString(),
                    Editable = false,
                    Width = 100,
                    ValidationRules = new List<EditorValidationRule>
                    {
                        new EditorValidationRule
                        {
                            // Required plus the two bounds means a blank value, 0 or 126 fails
                            // these rules, while 1 and 125 pass.
                            Name = "Required",
                        },
                        new EditorValidationRule
                        {
                            Name = "GreaterThanOrEqualsTo",
                            Value = "1",
                        },
                        new EditorValidationRule
                        {
                            Name = "LessThanOrEqualsTo",
                            Value = "125",
                        }
                    },
                }
            );

            // The field name is required and capped at 30 characters, matching the title field
            // rules in `GetEditorConfig`.
            result.EditFields.Add
            (
                new EditFieldResponse
                {
                    Name = "FieldName",
                    Caption = "Field Name",
                    Type = FieldTypes.Numeric.ToString(),
                    Editable = true,
                    Width = 150,
                    ValidationRules = new List<EditorValidationRule>
                    {
                        new EditorValidationRule
                        {
                            Name = "Required",
                        },
                        new EditorValidationRule
                        {
                            Name = "MaxLength",
                            Value = "30",
                        }
                    },
                }
            );

            // The field type lookup is required. Its current value comes back later as the
            // "ListFieldType" workflow value that selects the extra fields below.
            result.EditFields.Add
            (
                new EditFieldResponse
                {
                    Name = "ListFieldType",
                    Caption = "Field Type",
                    Type = FieldTypes.LookupField.ToString(),
                    Editable = true,
                    Width = 150,
                    ValidationRules = new List<EditorValidationRule>
                    {
                        new EditorValidationRule
                        {
                            Name = "Required",
                        },
                    },
                }
            );

            // A value of 0 means no Id was read. It is the value that leaves FieldNumber editable
            // at the end.
            var fieldNumber = 0;
            // The parsing is skipped entirely when the list is null or every entry is blank, so
            // only the common fields are returned.
            if (workflowValues != null && workflowValues.Any(x => !string.IsNullOrWhiteSpace(x)))
            {
                //go through values to extract data
                foreach (var workflowValue in workflowValues)
                {
                    // Entries without an equals sign are ignored. For entries with one, only the
                    // text before the first '=' is taken as the key and only the text between the
                    // first and second '=' as the value, both trimmed.
                    if (workflowValue.Contains("="))
                    {
                        var field = workflowValue.Split('=')[0].Trim();
                        switch (field)
                        {
                            // For example "Id = 42" sets fieldNumber to 42. When several Id
                            // entries parse, the last one wins.
                            case "Id":
                                int fieldIdInt;
                                // If the value does not parse as an int, for example "Id=abc",
                                // `continue` skips to the next workflow value and fieldNumber
                                // keeps its previous value.
                                if (!int.TryParse(workflowValue.Split('=')[1].Trim(), out fieldIdInt))
                                {
                                    continue;
                                }

                                fieldNumber = fieldIdInt;
                                break;
                            // Any key other than "Id" or "ListFieldType", such as "TargetScreen",
                            // matches no case and adds nothing.
                            case "ListFieldType":
                                FieldTypes fieldTypeEnum;
                                // Parsing ignores case, so "lookupfield" gives `LookupField`. A
                                // value that parses but matches no case below adds no extra
                                // fields.
                                if (!Enum.TryParse(workflowValue.Split('=')[1].Trim(), true, out fieldTypeEnum))
                                {
                                    continue;
                                }
                                
                                // Each `ListFieldType` entry that parses appends its own set of
                                // type-specific fields, placed after ListFieldType and before the
                                // closing checkboxes.
                                switch (fieldTypeEnum)
                                {
                                    // Both list-style types get a free-text list of values plus a
                                    // sort checkbox whose default is "true".
                                    case FieldTypes.LookupField:
                                    case FieldTypes.MultipleSelectListField:
                                        result.EditFields.Add
                                        (
                                            new EditFieldResponse
                                            {
                                                Name = "Values",
                                                Caption = "List of values",
                                                Type = FieldTypes.TextArea.ToString(),
                                                Editable = true,
                                                Width = 200,
                                            }
                                        );
                                        result.EditFields.Add
                                        (
                                            new EditFieldResponse
                                            {
                                                Name = "SortValues",
                                                Caption = "Sort alphabetically",
                                                Type = FieldTypes.CheckBoxField.ToString(),
                                                Editable = true,
                                                DefaultValue = "true",
                                                Width = 100,
                                            }
                                        );
                                        break;
                                    // User and user-combo types get a single Custom SQL text area.
                                    case FieldTypes.User:
                                    case FieldTypes.UserCombo:
                                        result.EditFields.Add
                                        (
                                            new EditFieldResponse
                                            {
                                                Name = "CustomSql",
                                                Caption = "Custom SQL",
                                                Type = FieldTypes.TextArea.ToString(),
                                                Editable = true,
                                                Width = 200,
                                            }
                                        );
                                        break;
                                    // Link fields get a pair of lookups to pick the target screen
                                    // and the field on it.
                                    case FieldTypes.LinkField:
                                        result.EditFields.Add
                                        (
                                            new EditFieldResponse
                                            {
                                                Name = "TargetScreen",
                                                Caption = "Target Screen",
                                                Type = FieldTypes.LookupField.ToString(),
                                                Editable = true,
                                                Width = 100,
                                            }
                                        );
                                        result.EditFields.Add
                                        (
                                            new EditFieldResponse
                                            {
                                                Name = "TargetField",
                                                Caption = "Target Field",
                                                Type = FieldTypes.LookupField.ToString(),
                                                Editable = true,
                                                Width = 100,
                                            }
                                        );
                                        break;
                                    // Numeric fields get a required size with default "50", at
                                    // most 6 characters long and between 1 and 20000. So "50"
                                    // passes, while "0" and "20001" fail.
                                    case FieldTypes.Numeric:
                                        result.EditFields.Add
                                        (
                                            new EditFieldResponse
                                            {
                                                Name = "FieldSize",
                                                Caption = "Field Size",
                                                Type = FieldTypes.Numeric.ToString(),
                                                Editable = true,
                                                Width = 100,
                                                DefaultValue = "50",
                                                ValidationRules = new List<EditorValidationRule>
                                                {
                                                    new EditorValidationRule
                                                    {
                                                        Name = "Required",
                                                    },
                                                    new EditorValidationRule
                                                    {
                                                        Name = "MaxLength",
                                                        Value = "6",
                                                    },
                                                    new EditorValidationRule
                                                    {
                                                        Name = "GreaterThanOrEqualsTo",
                                                        Value = "1",
                                                    },
                                                    new EditorValidationRule
                                                    {
                                                        Name = "LessThanOrEqualsTo",
                                                        Value = "20000",
                                                    }
                                                },
                                            }
                                        );
                                        break;
                                    // All six limit-style types share the same optional Minimum
                                    // and Maximum value inputs, each checked only by a Numeric
                                    // rule.
                                    case FieldTypes.LimitText:
                                    case FieldTypes.DocNum:
                                    case FieldTypes.LimitNumber:
                                    case FieldTypes.LimitDate:
                                    case FieldTypes.LimitCurrency:
                                    case FieldTypes.LimitCurrency2:
                                        result.EditFields.Add
                                        (
                                            new EditFieldResponse
                                            {
                                                Name = "MinValue",
                                                Caption = "Minimum Value",
                                                Type = FieldTypes.Numeric.ToString(),
                                                Editable = true,
                                                Width = 100,
                                                ValidationRules = new List<EditorValidationRule>
                                                {
                                                    new EditorValidationRule
                                                    {
                                                        Name = "Numeric",
                                                    },
                                                }
                                            }
                                        );
                                        result.EditFields.Add
                                        (
                                            new EditFieldResponse
                                            {
                                                Name = "MaxValue",
                                                Caption = "Maximum Value",
                                                Type = FieldTypes.Numeric.ToString(),
                                                Editable = true,
                                                Width = 100,
                                                ValidationRules = new List<EditorValidationRule>
                                                {
                                                    new EditorValidationRule
                                                    {
                                                        Name = "Numeric",
                                                    },
                                                }
                                            }
                                        );
                                        break;
                                }
                                // This break leaves the outer switch on the key. The inner
                                // switch's own breaks only end the choice of fields for the type.
                                break;
                        }
                    }
                }
            }

            // The four checkboxes are always appended last, whatever the workflow values were.
            // Show in listing and Show in editor default to "true", while Locked and Required have
            // no default.
            result.EditFields.Add
            (
                new EditFieldResponse
                {
                    Name = "IsLocked",
                    Caption = "Locked",
                    Type = FieldTypes.CheckBoxField.ToString(),
                    Editable = true,
                    Width = 150,
                }
            );

            result.EditFields.Add
            (
                new EditFieldResponse
                {
                    Name = "IsOnListing",
                    Caption = "Show in listing",
                    Type = FieldTypes.CheckBoxField.ToString(),
                    Editable = true,
                    Width = 150,
                    DefaultValue = "true",
                }
            );

            result.EditFields.Add
            (
                new EditFieldResponse
                {
                    Name = "IsOnEdit",
                    Caption = "Show in editor",
                    Type = FieldTypes.CheckBoxField.ToString(),
                    Editable = true,
                    Width = 150,
                    DefaultValue = "true",
                }
            );

            result.EditFields.Add
            (
                new EditFieldResponse
                {
                    Name = "IsRequired",
                    Caption = "Required",
                    Type = FieldTypes.CheckBoxField.ToString(),
                    Editable = true,
                    Width = 150,
                }
            );

            // A fieldNumber of 0 is taken to mean a new field. Any nonzero parsed Id, negative
            // ones included, leaves FieldNumber read-only.
            if (fieldNumber == 0)
            {
                //allow to manually set the field number only when it's a new field
                var fieldNumberEditWorkflowField = result.EditFields.FirstOrDefault(x => x.Name == "FieldNumber");
                // The lookup is by name, so this still works if the FieldNumber entry is moved
                // within the list above.
                if (fieldNumberEditWorkflowField != null)
                {
                    fieldNumberEditWorkflowField.Editable = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the static editor definition: one edit tab and four actions, with `MaxFields` set
        /// to 125.
        /// </summary>
        private ListCustomFieldEditorConfigResponse GetEditorConfig()
        {
            const string fieldName = "FieldName";

            var result = new ListCustomFieldEditorConfigResponse
            {
                EntityCode = EntityCode.CustomField.ToString(),
                EntityName = "Field",

                Type = "basicedit",

                AddCaption = "Add",
                EditCaption = "Edit",
                Actions = new List<EditorConfigAction>(),
                Tabs = new List<EditorConfigTab>(),
                MaxFields = 125,
            };

            // The tab's `WorkflowFields` names the fields whose values feed `GetEditorWorkflow`.
            // That method reads only "Id" and "ListFieldType", and a "TargetScreen" entry matches
            // neither key.
            result.Tabs.Add(new EditorConfigTab
            {
                Type = "edit",
                WorkflowFields = new List<string>
                {
                    "ListFieldType",
                    "TargetScreen",
                    "Id", //need this to determine if that's a new or existing field, so FieldNumber is editable only for a new one
                },

                EntityCode = EntityCode.CustomField.ToString(),

                Name = "Edit",

                LayoutColumns = 2,
                TextEditorHeight = GetTextEditorHeight(),
                RememberLastLinkedItem = false,

                TitleField = new EditorConfigTabField
                {
                    Name = fieldName,
                    Caption = "Field Name",
                    Type = FieldTypes.Numeric,
                    Editable = true,
                    Width = 100,
                    ValidationRules = new List<EditorConfigTabFieldValidationRule>
                    {
                        new EditorConfigTabFieldValidationRule
                        {
                            // These rules repeat the FieldName rules in `GetEditorWorkflow`:
                            // required, at most 30 characters.
                            Name = "Required",
                        },
                        new EditorConfigTabFieldValidationRule
                        {
                            Name = "MaxLength",
                            Value = "30",
                        }
                    },
                },
            });

            // Actions are added in this order: delete, cancel, update, save.
            result.Actions.Add(new EditorConfigAction
            {
                Type = "delete",
            });

            result.Actions.Add(new EditorConfigAction
            {
                Type = "cancel",
            });

            result.Actions.Add(new EditorConfigAction
            {
                Type = "update",
            });

            result.Actions.Add(new EditorConfigAction
            {
                Type = "save",
            });

            return result;
        }

        /// <summary>
        /// Gets the text editor height from the department preference of the current request
        /// context.
        /// </summary>
        private int? GetTextEditorHeight()
        {
            var getTextEditorHeight = _preferenceManager.GetTextEditorHeight(_requestContext.DeptId);
            // A positive preference is used as is, while 0 or a negative value falls back to 150.
            // For example, 300 gives 300 and 0 gives 150.
            return getTextEditorHeight > 0 ? getTextEditorHeight : 150;
        }

        #endregion
    }
}
