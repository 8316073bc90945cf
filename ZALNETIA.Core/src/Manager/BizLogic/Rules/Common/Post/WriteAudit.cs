/*
 * Writes audit records after an entity is added, updated or deleted, one entity at a time or as a
 * bulk list. Both Process overloads feed ProcessEntity, which picks add, delete or update by which
 * of the old and new entities is null, builds Audit objects and passes them to the audit manager.
 * The shared request context supplies the project, user, entity code and foreign-key id. Some
 * attachment audits rewrite the entity code and foreign-key id so the record is filed under the
 * parent test, then put them back. Updates are diffed property by property through reflection, and
 * the async class hands the same rule type to the async post-rule base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using AutoMapper;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Domain.TestParams;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Common.Post
{
    using Automation = ZALNETIA.Common.Domain.Automation;
    using Audit = ZALNETIA.Common.Domain.Audit;
    using FileAttachment = ZALNETIA.Common.Domain.FileAttachment;
    using TestSetItem = ZALNETIA.Common.Domain.TestSetItem;
    using TestStep = ZALNETIA.Common.Domain.TestStep;

    /// <summary>
    /// Post rule that turns the difference between an entity's old and new state into Audit
    /// records. It keeps no per-call state of its own; everything that varies per call lives in the
    /// request context, which it reads and partly overwrites.
    /// </summary>
    public class WriteAudit<TEntity> : IBizPostRule<TEntity>, IBizPostBulkRule<TEntity>
        where TEntity : class, IEntity, IIdentifiableEntity<int>, IHasUpdateUser
    {
        private readonly IAuditNewManager _auditManager;
        /// <summary>
        /// Shared request context. ProjId, FKId and EntityCode are assigned in this class, some of
        /// them only for the span of one audit Add call and then restored.
        /// </summary>
        private readonly ILorbevelRequestContext _context;
        private readonly ICustomFieldManager _customFieldManager;
        private readonly IPropertyNameHelper _propertyNameHelper;
        private readonly IMetadataManager _metadataManager;
        private readonly ITestStepRepository _testStepRepository;
        private readonly IAutomationRepository _automationRepository;
        /// <summary>
        /// Matches only a whole property name made of "Custom" followed by digits and captures the
        /// digits: "Custom14" gives "14", while "CustomX" or "MyCustom1" do not match.
        /// </summary>
        private readonly Regex _customFieldRegex = new Regex(@"^Custom(\d+)$");

        /// <summary>
        ///     Factory injected dependencies
        /// </summary>
        public WriteAudit(IAuditNewManager auditManager, ILorbevelRequestContext context,
                          ICustomFieldManager customFieldManager,
                          IPropertyNameHelper propertyNameHelper, IMetadataManager metadataManager,
                          ITestStepRepository testStepRepository, IAutomationRepository automationRepository)
        {
            _auditManager = auditManager;
            _context = context;
            _customFieldManager = customFieldManager;
            _propertyNameHelper = propertyNameHelper;
            _metadataManager = metadataManager;
            _testStepRepository = testStepRepository;
            _automationRepository = automationRepository;
        }

        /// <summary>
        ///     Perform Post Update/Add/Delete actions (Logging in this case)
        /// </summary>
        public void Process(TEntity newEntity, TEntity oldEntity)
        {
            // Nothing to compare when both states are missing. Otherwise the single-entity path
            // leaves FKId as the caller set it.
            if (oldEntity == null && newEntity == null)
            {
                return;
            }

            ProcessEntity(newEntity, oldEntity);
        }

        public void Process(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            // Only bulk updates and bulk deletes are audited; a bulk add returns without writing
            // anything.
            if (_context.BulkAction != BulkAction.Update && _context.BulkAction != BulkAction.Delete)
            {
                // .Add not implemented
                return;
            }
            if (oldEntities == null && newEntities == null)
            {
                return;
            }

            // Entities are paired by index, so both lists must be in the same order, and
            // oldEntities must be at least as long when both are given. Example: newEntities null
            // and three old entities gives three passes with newEntity null, so three delete
            // audits.
            var count = newEntities?.Count ?? oldEntities?.Count ?? 0;
            for (var i = 0; i < count; i++)
            {
                var newEntity = newEntities?[i];
                var oldEntity = oldEntities?[i];
                // FKId is recomputed per item because one bulk call can span entities with
                // different parents, such as steps belonging to different tests.
                _context.FKId = GetCurrentFKId(newEntity, oldEntity);
                ProcessEntity(newEntity, oldEntity);
            }
        }

        private void ProcessEntity(TEntity newEntity, TEntity oldEntity)
        {
            // These entity codes are never audited, and they return before the project and user
            // checks, so they never throw for a missing id.
            if (_context.EntityCode == EntityCode.FileContent ||
                _context.EntityCode == EntityCode.AutomationLog ||
                _context.EntityCode == EntityCode.AutomationLogEvent ||
                _context.EntityCode == EntityCode.TestCaseLog)
            {
                return;
            }

            if (_context.EntityCode == EntityCode.Project)
            {
                // When a project itself is saved, its own id becomes the project scope: the new
                // entity's id, else the old one's, else -1, which then throws just below.
                _context.ProjId = (newEntity as IIdentifiableEntity<int>)?.Id ?? (oldEntity as IIdentifiableEntity<int>)?.Id ?? -1;
            }

            // -1 marks an unknown id. Every audit needs both a project and a user, so the code
            // throws rather than write an unscoped record.
            if (_context.ProjId == -1)
            {
                throw new Exception("The project ID should be known.");
            }

            if (_context.UserId == -1)
            {
                throw new Exception("The user ID should be known.");
            }

            // Add case: there is no old state, only a new one.
            if (oldEntity == null && newEntity != null)
            {
                var title = GetTitleForAddOperation(newEntity);

                // If we are adding anything except TestStep, or Automation, it should not have a FKId
                if (!(newEntity is TestStep) && !(newEntity is Automation) && _context.EntityCode == newEntity.GetEntityCode())
                {
                    _context.FKId = (newEntity as IIdentifiableEntity<int>)?.Id;
                }

                // Special case (we need to save TestId instead of AutomationId in such cases)
                if (newEntity is Automation)
                {
                    // Automation additions are filed under their test. This switch of EntityCode
                    // and FKId is not undone here, so later use of this context sees Test.
                    _context.EntityCode = EntityCode.Test;
                    _context.FKId = ((Automation)((object)newEntity)).TestId;
                }

                var newEntityShortInfo = GetEntityShortInfo(newEntity);


                #region Special case (audits for TestAttachments when they are Add-ed )

                // The originals are kept so the context can be put back after the Add call, at the
                // restore step below.
                int? originalTestStepId = null;
                EntityCode? originalEntityCode = null;

                // For an added attachment, FKId is treated as a test step id. Only when that step
                // exists and has a positive TestId is the audit moved to the test, titled with the
                // step text. Otherwise it stays on the attachment with "Added file". A null FKId
                // fails the > 0 test.
                if (_context.EntityCode == EntityCode.TestAttachment
                    && newEntity is FileAttachment
                    && _context.FKId > 0)
                {
                    var testStep = _testStepRepository.Get((int)_context.FKId);
                    if (testStep?.TestId > 0)
                    {
                        originalTestStepId = _context.FKId;
                        originalEntityCode = _context.EntityCode;

                        _context.FKId = testStep.TestId;
                        _context.EntityCode = EntityCode.Test;
                        title = $"Added File to {testStep.Step}";
                    }
                }

                #endregion

                // NewValue falls back to "N/A" when the short info is blank; types not handled by
                // GetEntityShortInfo always give an empty string.
                _auditManager.Add(new Audit
                {
                    Title = title,
                    NewValue = string.IsNullOrWhiteSpace(newEntityShortInfo) ? "N/A" : newEntityShortInfo,
                    OldValue = "N/A"
                });

                // Undo the redirect so later rules see the attachment's own entity code and step
                // id again.
                if (originalTestStepId.HasValue)
                {
                    _context.FKId = originalTestStepId;
                    _context.EntityCode = originalEntityCode.Value;
                }
            }
            else if (newEntity == null)
            {
                // Delete case: newEntity is null and oldEntity is set, since both null is filtered
                // out earlier.
                var title = GetTitleForDeleteOperation(oldEntity);

                var oldEntityShortInfo = string.Empty;

                if (oldEntity is TestStep)
                {
                    // A deleted step records "N/A" as its old value; its title already carries the
                    // step number.
                    oldEntityShortInfo = "N/A";
                }
                else
                {
                    oldEntityShortInfo = GetEntityShortInfo(oldEntity);
                }

                // Delete audits leave NewValue unset. An empty short info is written as an empty
                // string, not "N/A".
                _auditManager.Add(new Audit
                {
                    Title = title,
                    OldValue = oldEntityShortInfo
                });
            }
            else
            {

                // Update case: both states are present.
                var auditList = new List<Audit>();

                #region Special case (audits for Automation Files when they are updated)
                int? originalAutomationId = null;
                EntityCode? originalEntityCode = null;

                // An updated automation attachment has FKId treated as the automation id. If that
                // automation has a positive TestId, one file-name audit is filed under the test
                // and no other property of the file is diffed. The else below runs only when this
                // outer condition is false.
                if (_context.FKId > 0 && _context.EntityCode == EntityCode.AutomationAttachment
                    && newEntity is FileAttachment)
                {
                    var automationEntity = _automationRepository.Get((int)_context.FKId);
                    if (automationEntity?.TestId > 0)
                    {
                        originalAutomationId = _context.FKId;
                        originalEntityCode = _context.EntityCode;

                        _context.FKId = automationEntity.TestId;
                        _context.EntityCode = EntityCode.Test;

                        auditList.Add(new Audit
                        {
                            Title = $"Updated File of Automation '{automationEntity.Title}'",
                            OldValue = (oldEntity as FileAttachment)?.FileName,
                            NewValue = (newEntity as FileAttachment)?.FileName
                        });
                    }
                }

                #endregion

                else
                {
                    // PrepareAudits is a lazy iterator; ToList runs the whole reflection diff
                    // here, before anything is added. It gives one audit per changed plain
                    // property; a parameter collection can add several audits or none.
                    auditList = PrepareAudits(oldEntity, newEntity).ToList();
                }

                // The list may be empty. All audits for this entity go through a single Add call.
                _auditManager.Add(auditList);

                if (originalAutomationId.HasValue)
                {
                    _context.FKId = originalAutomationId;
                    _context.EntityCode = originalEntityCode.Value;
                }
            }
        }

        /// <summary>
        /// Picks one readable field per known entity type to stand for the whole entity in add and
        /// delete audits. Any other type gives an empty string.
        /// </summary>
        private string GetEntityShortInfo(TEntity entity)
        {
            if (entity is ZALNETIA.Common.Domain.Note note)
            {
                return note.Description;
            }

            if (entity is FileAttachment file)
            {
                return file.FileName;
            }

            if (entity is TestStep step)
            {
                return step.Step;
            }

            if (entity is Automation automation)
            {
                return automation.Title;
            }

            return string.Empty;
        }

        private IEnumerable<Audit> PrepareAudits(TEntity oldEntity, TEntity newEntity)
        {
            // Reflects over the public properties of the generic TEntity, not the runtime type, so
            // properties that exist only on a subclass are never compared.
            var props = typeof(TEntity).GetProperties();
            // -1 means there is no custom field group; Custom properties are then audited under
            // their raw names.
            var groupId = _context.GetCustomFieldGroupId();

            foreach (var propertyInfo in props)
            {
                if (Attribute.IsDefined(propertyInfo, typeof(NonAuditableAttribute)))
                {
                    continue;
                }

                var propertyName = propertyInfo.Name;

                var oldValue = propertyInfo.GetValue(oldEntity, null);
                var newValue = propertyInfo.GetValue(newEntity, null);

                var entityCode = oldEntity.GetEntityCode();

                // && binds tighter than ||, so each line is one entity-and-property case. Names
                // are compared in lowercase. Parameter arrays give their own audits and skip the
                // generic string diff below.
                if (entityCode == EntityCode.Test && propertyName.ToLower() == "testparams" ||
                    entityCode == EntityCode.TestSet && propertyName.ToLower() == "testsetparams")
                {
                    var auditList = GetAuditsForTestParameter(oldValue, newValue);
                    foreach (var audit in auditList)
                    {
                        yield return audit;
                    }
                    continue;
                }

                // Parameter dictionaries on attachments and test set items get per-key audits
                // instead of one whole-value audit.
                if (entityCode == EntityCode.TestAttachment && propertyName.ToLower() == "calltotestparams" ||
                    entityCode == EntityCode.TestSetItem && propertyName.ToLower() == "testsetitemparams")
                {
                    var auditList = GetAuditsForTestParameterDictionary(oldValue, newValue, oldEntity);
                    foreach (var audit in auditList)
                    {
                        yield return audit;
                    }
                    continue;
                }

                // A null value becomes an empty string before ToString, so a null property never
                // throws here.
                var oldValueString = (oldValue ?? string.Empty).ToString();
                var newValueString = (newValue ?? string.Empty).ToString();

                // Whitespace is normalised to empty, so null, "" and " " count as equal and no
                // audit is written for a change between them.
                if (string.IsNullOrWhiteSpace(oldValueString))
                {
                    oldValueString = string.Empty;
                }
                if (string.IsNullOrWhiteSpace(newValueString))
                {
                    newValueString = string.Empty;
                }

                // Compare as case-sensitive
                if (oldValueString == newValueString)
                {
                    continue;
                }

                var fieldType = string.Empty;

                // Example: "Custom14" in group 5 finds the custom field numbered 14 in group 5. If
                // it is called "Priority" with type "Yes / No", the audit uses "Priority" and the
                // Y/N formatting below. A custom property with no field defined is skipped
                // entirely.
                if (groupId != -1)
                {
                    // If propertyName is "Custom14", then
                    // We add Custom Field change audit instead of
                    // Field change audit.
                    var match = _customFieldRegex.Match(propertyName);
                    if (match != Match.Empty)
                    {
                        // Digits too large for a short leave number at 0, so the lookup can then
                        // match only a field numbered 0.
                        short.TryParse(match.Groups[1].Value, out var number);
                        var customField = _customFieldManager
                                          .GetCustomFields<TEntity>()
                                          .FirstOrDefault(cf => cf.GroupId == groupId && cf.Number == number);

                        if (customField != null)
                        {
                            propertyName = customField.Name;
                            fieldType = customField.FieldType;
                        }
                        else
                        {
                            continue;
                        }
                    }
                }

                string title = string.Empty;
                // List entities take captions by column number; all others take them by property
                // name. Both fall back to the property name itself.
                var propertyTitle = entityCode == EntityCode.List
                    ? GetFieldCaptionForList(propertyName)
                    : GetFieldCaption<TEntity>(propertyName);
                // The first matching type sets the title. Example: step 4 with caption "Expected"
                // gives "Step 4 - Expected Updated".
                var oldEntityAsTestStep = oldEntity as TestStep;
                if (oldEntityAsTestStep != null)
                {
                    title = $"Step {oldEntityAsTestStep.Seq} - {propertyTitle} Updated";
                }
                else if (oldEntity is Automation && propertyName == "Title")
                {
                    // Only the Title property gets this wording. Other Automation properties fall
                    // through to the generic "Updated {caption}".
                    title = "Updated Automation";
                }
                else if (oldEntity is TestSetItem)
                {
                    var testSetItem = oldEntity as TestSetItem;
                    // Example: item 12, test 40 titled "Login", caption "Status" gives "Test Set
                    // Item 12 - Test #40 Login - Status Updated".
                    title = $"Test Set Item {testSetItem.Id} - Test #{testSetItem.TestId}" +
                            $" {testSetItem.Title} - {propertyTitle} Updated";
                }
                else if (oldEntity is ZALNETIA.Common.Domain.Note)
                {
                    title = "Updated Note";
                }
                else if (oldEntity is FileAttachment)
                {
                    // A rename gets a fixed title; any other file property uses its caption.
                    if (propertyName.ToLower() == "filename")
                    {
                        title = "Updated File Name";
                    }
                    else
                    {
                        title = $"Updated File {propertyTitle}";
                    }
                }
                else if (oldEntity is ZALNETIA.Common.Domain.Test && propertyName.ToLower() == "tokenfiletitle")
                {
                    // Uses the normalised strings: blank to set reads as uploaded, set to blank as
                    // removed. When both are non-blank, the title stays an empty string.
                    if (string.IsNullOrWhiteSpace(oldValueString) && !string.IsNullOrWhiteSpace(newValueString))
                    {
                        title = "Token File was uploaded";
                    }
                    else if (string.IsNullOrWhiteSpace(newValueString) && !string.IsNullOrWhiteSpace(oldValueString))
                    {
                        title = "Token File was removed";
                    }
                }
                else
                {
                    title = $"Updated {propertyTitle}";
                }

                // Copying to temp var to avoid change of oldValue and newValue
                object tempOldValue = oldValue;
                object tempNewValue = newValue;

                // If field type is bool, replace values
                if (propertyInfo.PropertyType == typeof(bool) ||
                    propertyInfo.PropertyType == typeof(bool?) ||
                    fieldType == "Yes / No")
                {
                    // Example: a bool? going from null to true has old "" matching no case, so
                    // tempOldValue stays null and is written as "N/A", while the new value becomes
                    // "Y". ToLower lets "Yes" and "No" text from Yes / No custom fields map too.
                    // Other strings keep their original object.
                    switch (oldValueString.ToLower())
                    {
                        case "true":
                        case "yes":
                            tempOldValue = "Y";
                            break;
                        case "false":
                        case "no":
                            tempOldValue = "N";
                            break;
                    }

                    switch (newValueString.ToLower())
                    {
                        case "true":
                        case "yes":
                            tempNewValue = "Y";
                            break;
                        case "false":
                        case "no":
                            tempNewValue = "N";
                            break;
                    }
                }

                // If property is DateTime, replace Value with null when it equals to DateTime.MinValue (default)
                else if (propertyInfo.PropertyType == typeof(DateTime))
                {
                    // Both sides are formatted by the same ToString call, so the match holds under
                    // any culture. Only non-nullable DateTime properties are checked.
                    var defaultDateTimeValueString = DateTime.MinValue.ToString();

                    if (oldValueString == defaultDateTimeValueString)
                    {
                        tempOldValue = null;
                    }

                    if (newValueString == defaultDateTimeValueString)
                    {
                        tempNewValue = null;
                    }
                }

                // Null becomes "N/A". A non-null value uses the object's own ToString, so an empty
                // string stays empty rather than turning into "N/A".
                oldValueString = (tempOldValue ?? "N/A").ToString();
                newValueString = (tempNewValue ?? "N/A").ToString();

                // If EntityCode is Timesheets and propertyName is "HrsWorked", add custom Format "0.####
                if (entityCode == EntityCode.Timesheets && propertyName.ToLower() == "hrsworked")
                {
                    // Up to four decimals with trailing zeros dropped: 7.50 gives "7.5", 8 gives
                    // "8", and 1.23456 gives "1.2346".
                    oldValueString = tempOldValue == null ? "N/A" : $"{tempOldValue:0.####}";
                    newValueString = tempNewValue == null ? "N/A" : $"{tempNewValue:0.####}";
                }

                // If EntityCode is Timesheets and propertyName is "DateWorked", add custom Format "dd-MMM-yyyy"
                if (entityCode == EntityCode.Timesheets && propertyName.ToLower() == "dateworked")
                {
                    // Two-digit day, abbreviated month name in the current culture, and four-digit
                    // year. A MinValue date was already turned into "N/A".
                    oldValueString = tempOldValue == null ? "N/A" : $"{tempOldValue:dd-MMM-yyyy}";
                    newValueString = tempNewValue == null ? "N/A" : $"{tempNewValue:dd-MMM-yyyy}";
                }

                // One audit per changed plain property, carrying the formatted values and the
                // chosen title.
                yield return new Audit
                {
                    OldValue = oldValueString,
                    NewValue = newValueString,
                    Title = title
                };
            }
        }

        private string GetTitleForAddOperation(TEntity newEntity)
        {
            // Type-specific titles come first. Example: a test set item for test 40 titled "Login"
            // gives "Added Test #40 Login".
            if (newEntity is TestStep)
            {
                var testStep = newEntity as TestStep;
                return $"Added Step {testStep.Seq}";
            }
            if (newEntity is Automation)
            {
                return "Added Automation";
            }
            if (newEntity is TestSetItem)
            {
                var testSetItem = newEntity as TestSetItem;
                return $"Added Test #{testSetItem.TestId} {testSetItem.Title}";
            }
            if (newEntity is FileAttachment)
            {
                return "Added file";
            }

            // Other types use the singular friendly name of TEntity's entity code, such as "Added
            // Note" for a note code.
            var entityName = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityExtension.GetEntityCode<TEntity>());
            return $"Added {entityName}";
        }

        private string GetTitleForDeleteOperation(TEntity oldEntity)
        {
            // Mirrors the add titles with "Deleted" and the same type order.
            if (oldEntity is TestStep)
            {
                var testStep = oldEntity as TestStep;
                return $"Deleted Step {testStep.Seq}";
            }
            if (oldEntity is Automation)
            {
                return "Deleted Automation";
            }
            if (oldEntity is TestSetItem)
            {
                var testSetItem = oldEntity as TestSetItem;
                return $"Deleted Test #{testSetItem.TestId} {testSetItem.Title}";
            }
            if (oldEntity is FileAttachment)
            {
                return "Deleted file";
            }

            var entityName = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityExtension.GetEntityCode<TEntity>());
            return $"Deleted {entityName}";
        }

        /// <summary>
        /// Diffs two TestParameterDefinition arrays by Name. A value that is not such an array
        /// gives an empty list. Example: old {A, B} and new {B, C} give Added C, any Description or
        /// DefaultValue change of B, then Deleted A.
        /// </summary>
        private List<Audit> GetAuditsForTestParameter(object oldValue, object newValue)
        {
            var auditList = new List<Audit>();
            if (oldValue == null && newValue == null)
            {
                return auditList;
            }

            // With no old array, every new parameter is reported as added, by name only.
            if (oldValue == null && newValue != null)
            {
                var newParams = newValue as TestParameterDefinition[];
                if (newParams == null)
                {
                    return auditList;
                }

                foreach (var newParam in newParams)
                {
                    auditList.Add(new Audit
                    {
                        OldValue = "N/A",
                        NewValue = $"{newParam.Name}",
                        Title = "Added Test Parameter"
                    });
                }
            }

            // With no new array, every old parameter is reported as deleted.
            if (oldValue != null && newValue == null)
            {
                var oldParams = oldValue as TestParameterDefinition[];
                if (oldParams == null)
                {
                    return auditList;
                }

                foreach (var oldParam in oldParams)
                {
                    auditList.Add(new Audit
                    {
                        OldValue = $"{oldParam.Name}",
                        NewValue = "N/A",
                        Title = "Deleted Test Parameter"
                    });
                }
            }

            if (oldValue != null && newValue != null)
            {
                var newParams = newValue as TestParameterDefinition[];
                var tempOldParams = oldValue as TestParameterDefinition[];

                if (newParams == null || tempOldParams == null)
                {
                    return auditList;
                }

                // Copied to a list so that matched entries can be removed; whatever is left at the
                // end counts as deleted.
                var oldParams = tempOldParams.ToList();
                foreach (var newParam in newParams)
                {
                    // Names match by case-sensitive string equality.
                    var oldParam = oldParams.FirstOrDefault(x => x.Name == newParam.Name);

                    // Add
                    if (oldParam == null)
                    {
                        auditList.Add(new Audit
                        {
                            OldValue = "N/A",
                            NewValue = $"{newParam.Name}",
                            Title = "Added Test Parameter"
                        });
                    }
                    else
                    {
                        // Description and DefaultValue are checked separately, so changing both
                        // gives two audits. No other member is compared.
                        if (newParam.Description != oldParam.Description)
                        {
                            auditList.Add(new Audit
                            {
                                OldValue = oldParam.Description,
                                NewValue = newParam.Description,
                                Title = $"Test Parameter '{newParam.Name}' - Description Updated"
                            });
                        }

                        if (newParam.DefaultValue != oldParam.DefaultValue)
                        {
                            auditList.Add(new Audit
                            {
                                OldValue = oldParam.DefaultValue,
                                NewValue = newParam.DefaultValue,
                                Title = $"Test Parameter '{newParam.Name}' - Default Value Updated"
                            });
                        }

                        // RemoveAll drops every old entry with this name, so a later new entry
                        // with a repeated name is reported as added.
                        oldParams.RemoveAll(x => x.Name == newParam.Name);
                    }
                }

                // Added and updated audits come in the new array's order; deletions follow in the
                // old order.
                if (oldParams.Any())
                {
                    // Remaining oldParams should be deleted
                    foreach (var oldParam in oldParams)
                    {
                        auditList.Add(new Audit
                        {
                            OldValue = $"{oldParam.Name}",
                            NewValue = "N/A",
                            Title = "Deleted Test Parameter"
                        });
                    }
                }
            }

            return auditList;
        }

        /// <summary>
        /// Diffs two string dictionaries of parameter values. Values that are not such dictionaries
        /// give an empty list.
        /// </summary>
        private List<Audit> GetAuditsForTestParameterDictionary(object oldValue, object newValue, object entity)
        {
            var auditList = new List<Audit>();
            if (oldValue == null && newValue == null)
            {
                return auditList;
            }

            // Logging Step/TestSetItem info
            string positionalTitle = "";
            // The entity is the old entity from PrepareAudits. Only steps and test set items get a
            // position prefix; anything else gets an empty one.
            var testStep = entity as TestStep;
            if (testStep != null)
            {
                positionalTitle = $"Step {testStep.Seq} - ";
            }
            else
            {
                var testSetItem = entity as TestSetItem;
                if (testSetItem != null)
                {
                    positionalTitle = $"Test Set Item {testSetItem.Id} - Test #{testSetItem.TestId}" +
                                      $" {testSetItem.Title} - ";
                }
            }

            if (oldValue == null && newValue != null)
            {
                var newParams = newValue as Dictionary<string, string>;
                if (newParams == null)
                {
                    return auditList;
                }

                // An added key is recorded by name only; its value is not logged.
                foreach (var newParam in newParams)
                {
                    auditList.Add(new Audit
                    {
                        OldValue = "N/A",
                        NewValue = $"{newParam.Key}",
                        Title = $"{positionalTitle}Added Test Parameter"
                    });
                }
            }

            if (oldValue != null && newValue == null)
            {
                var oldParams = oldValue as Dictionary<string, string>;
                if (oldParams == null)
                {
                    return auditList;
                }

                foreach (var oldParam in oldParams)
                {
                    auditList.Add(new Audit
                    {
                        OldValue = $"{oldParam.Key}",
                        NewValue = "N/A",
                        Title = $"{positionalTitle}Deleted Test Parameter"
                    });
                }
            }

            if (oldValue != null && newValue != null)
            {
                var newParams = newValue as Dictionary<string, string>;
                var oldParams = oldValue as Dictionary<string, string>;

                if (newParams == null || oldParams == null)
                {
                    return auditList;
                }

                // Example: old {a:1, b:2} and new {a:3, c:4} on step 3 give "Step 3 - Updated Test
                // Parameter 'a'" (1 to 3), an added c, then a deleted b. Keys are looked up with
                // the dictionary's own comparer.
                foreach (var newParam in newParams)
                {
                    if (oldParams.ContainsKey(newParam.Key))
                    {
                        var oldValueAsString = oldParams[newParam.Key];
                        if (newParam.Value != oldValueAsString)
                        {
                            auditList.Add(new Audit
                            {
                                OldValue = oldValueAsString,
                                NewValue = newParam.Value,
                                Title = $"{positionalTitle}Updated Test Parameter '{newParam.Key}'"
                            });
                        }

                        // Removing matched keys leaves only the deleted ones in oldParams for the
                        // loop below.
                        oldParams.Remove(newParam.Key);
                    }
                    else
                    {
                        auditList.Add(new Audit
                        {
                            OldValue = "N/A",
                            NewValue = $"{newParam.Key}",
                            Title = $"{positionalTitle}Added Test Parameter"
                        });
                    }
                }

                if (oldParams.Any())
                {
                    // Remaining oldParams should be deleted
                    foreach (var oldParam in oldParams)
                    {
                        auditList.Add(new Audit
                        {
                            OldValue = $"{oldParam.Key}",
                            NewValue = "N/A",
                            Title = $"{positionalTitle}Deleted Test Parameter"
                        });
                    }
                }
            }

            return auditList;
        }

        /// <summary>
        ///     Get the Metadata Caption for field.
        /// </summary>
        private string GetFieldCaption<T>(string propertyName) where T : class, IEntity
        {
            List<string> parents;
            // The helper maps the property to its database name and reports any parent path. A
            // nested property takes the caption of its top-level parent field.
            var dbPropertyName = _propertyNameHelper.GetDbPropertyName(typeof(T), propertyName, out parents);
            var rootpropertyName = parents?.Count > 0 ? parents[0] : dbPropertyName;

            var entityCode = EntityExtension.GetEntityCode<T>().ToString();
            // Only metadata rows with UserId and ProjectId both 0 are considered, matched on the
            // entity code string and field name. The first hit wins, and with none the raw name is
            // returned.
            var metadata = _metadataManager.GetCollectionNoLock(x => x.UserId == 0 &&
                                                                     x.ProjectId == 0 &&
                                                                     x.EntityCode == entityCode &&
                                                                     x.Name == rootpropertyName)
                                           .FirstOrDefault();

            return metadata?.Caption ?? propertyName;
        }

        /// <summary>
        ///     Get the Metadata Caption for field.
        /// </summary>
        private string GetFieldCaptionForList(string propertyName)
        {
            Metadata metaData = null;

            // Every List update needs ListTypeCode; without it the whole audit run throws.
            if (string.IsNullOrWhiteSpace(_context.ListTypeCode))
            {
                throw new ArgumentException("ListTypeCode is missing in the request context.");
            }

            // Example: "Field7" becomes "7", which finds the metadata row for form ListTypeCode
            // with ColNbr 7. Every "Field" in the name is removed, and a name that is not then a
            // number keeps its raw name as the caption.
            if (Int32.TryParse(propertyName.Replace("Field", string.Empty), out var fieldColNbr))
            {
                var formName = $"{_context.ListTypeCode}";
                metaData = _metadataManager.GetCollectionNoLock(x => x.UserId == 0 &&
                                                                     x.ProjectId == 0 &&
                                                                     x.EntityCode == formName &&
                                                                     x.ColNbr == fieldColNbr)
                                           .FirstOrDefault();

            }

            return metaData?.Caption ?? propertyName;
        }

        /// <summary>
        /// Picks the parent id that bulk audits are filed under: the test for steps and
        /// automations, the stored FKId for embedded entities, and the entity's own id otherwise.
        /// </summary>
        private static int GetCurrentFKId(TEntity newEntity, TEntity oldEntity)
        {
            // The new state is preferred, so a bulk update reads the new entity and a bulk delete
            // the old one.
            var entity = newEntity ?? oldEntity;
            if (entity is TestStep testStep)
            {
                return testStep.TestId;
            }
            if (entity is Automation automation)
            {
                return automation.TestId;
            }
            if (entity is ZALNETIA.Common.Domain.Interface.IEmbeddedDomainEntity embeddedDomainEntity)
            {
                return embeddedDomainEntity.FKId;
            }

            return entity.Id;
        }
    }

    /// <summary>
    /// Async form of the rule with no logic of its own. It hands the WriteAudit&lt;TEntity&gt;
    /// type, the request context, the scope support provider and the global settings provider to
    /// the PostRuleAsync base, under the same TEntity constraints.
    /// </summary>
    public class WriteAuditAsync<TEntity> : PostRuleAsync<TEntity> where TEntity : class, IEntity, IIdentifiableEntity<int>, IHasUpdateUser
    {
        public WriteAuditAsync(ILorbevelRequestContext requestContext, IScopeSupportProvider scopeSupportProvider, IGlobalSettingsProvider globalSettingsProvider)
            : base(typeof(WriteAudit<TEntity>), requestContext, scopeSupportProvider, globalSettingsProvider)
        {
        }
    }
}
