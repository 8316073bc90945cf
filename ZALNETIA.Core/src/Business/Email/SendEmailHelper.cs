/*
 * Replaces each brace-delimited tag such as {Caption} in a text with data from one entity, which
 * is loaded through a manager built for its EntityCode. With processSpecialTags set, a fixed set
 * of tag names, some only for certain entity codes, is replaced by HTML from the Razor page
 * generator. Any other tag is matched to a project field by its caption. A field whose name starts
 * with NbrLinked becomes a count of linked items, and every other field is read by reflection from
 * the entity property of the same or a mapped name. Tags that match nothing stay in the text
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.PrintPageModels;
using ZALNETIA.Core.Contracts.Business.Email;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ServiceStack.Common.Extensions;

namespace ZALNETIA.Core.Business.Email
{
    public class SendEmailHelper : ISendEmailHelper
    {
        private readonly IMetadataManager _metadataManager;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IDynamicManagerFactory _dynamicManagerFactory;
        private readonly IRazorPageGenerator _razorPageGenerator;
        private readonly ITestStepManager _testStepManager;
        private readonly ITestRunItemManager _testRunItemManager;
        private readonly IPropertyNameHelper _propertyNameHelper;
        private readonly ILinkedItemManager _linkedItemManager;

        /// <summary>
        /// Stores the collaborators as given. The methods shown here read each of them but never
        /// change them.
        /// </summary>
        public SendEmailHelper(
            IMetadataManager metadataManager, 
            ILorbevelRequestContext requestContext,
            IDynamicManagerFactory dynamicManagerFactory,
            IRazorPageGenerator razorPageGenerator,
            ITestStepManager testStepManager,
            ITestRunItemManager testRunItemManager,
            IPropertyNameHelper propertyNameHelper,
            ILinkedItemManager linkedItemManager)
        {
            _metadataManager = metadataManager;
            _requestContext = requestContext;
            _dynamicManagerFactory = dynamicManagerFactory;
            _razorPageGenerator = razorPageGenerator;
            _testStepManager = testStepManager;
            _testRunItemManager = testRunItemManager;
            _propertyNameHelper = propertyNameHelper;
            _linkedItemManager = linkedItemManager;
        }

        public string ConvertTextWithEntityTags(int entityId, EntityCode entityCode, string text, bool processSpecialTags = false)
        {
            // Null, empty or whitespace-only text comes back as it was, before any manager is
            // created or any data is loaded.
            if (string.IsNullOrWhiteSpace(text))
            {
                return text;
            }

            // The project id scopes both the field metadata and the linked-item query below.
            int projId = _requestContext.ProjId;

            var manager = _dynamicManagerFactory.Create(entityCode);

            // Group 2 is the text between the braces. At least one character is required, so "{}"
            // never matches. In "{a{b}" the whole run matches, with inner text "a{b". All matches
            // are collected before any replacement, so text inserted later is never scanned for
            // new tags.
            var matches = Regex.Matches(text, @"(\{([^}]+)\})", RegexOptions.IgnoreCase);
            if (matches.Count > 0)
            {
                // For List entities the fields also depend on the list type code held in the
                // request context.
                var allFields = entityCode == EntityCode.List
                    ? _metadataManager.GetProjectFieldsForList(projId, _requestContext.ListTypeCode).ToList()
                    : _metadataManager.GetProjectFields(entityCode, projId).ToList();

                var linkedItems = new List<LinkedItemWithInfo>();
                // Linked items are loaded only when some tag starts with "{Number of linked".
                // Otherwise the list stays empty, and every NbrLinked field resolves to "0".
                if (matches.Cast<Match>().Any(x => x.Value.StartsWith("{Number of linked", StringComparison.CurrentCultureIgnoreCase)))
                {
                    linkedItems =
                        _linkedItemManager.GetLinkedItemsWithInfo(
                            x => x.EntityCode == entityCode.ToString() && x.ProjectId == projId && x.FKId == entityId)
                            .ToList();
                }

                //Retrieve the entity for which we are updating the text.
                var entity = manager.Get(entityId);
                // The entity must exist. If Get returns null, calling GetType throws a
                // NullReferenceException.
                var entityType = entity.GetType();
                foreach (Match match in matches)
                {
                    string originalTag = match.Value; //{TagText} (with braces)
                    string tagFieldValue = match.Groups[2].Value; //content of the tag (ie. "TagText" in "{TagText}").

                    // Special tag names are compared without regard to case and are checked before
                    // the field lookup. When processSpecialTags is true, a field whose caption
                    // equals one of these names is therefore never reached.
                    if (processSpecialTags)
                    {
                        if (string.Equals(tagFieldValue, "Details", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // The entity is cast to IEntity inside a print-page model. An entity
                            // that does not implement IEntity throws InvalidCastException here.
                            text = text.Replace(originalTag, _razorPageGenerator.GenerateRazorPageForEntity(
                                "EntityDetailsSection",
                                new EntityPrintPageModelBase() {Entity = (IEntity)entity}));
                            continue;
                        }

                        if (string.Equals(tagFieldValue, "TakeMeThereLink", StringComparison.CurrentCultureIgnoreCase))
                        {
                            text = text.Replace(originalTag, _razorPageGenerator.GenerateRazorPageForEntity(
                                "TakeMeThereLink",
                                entity));
                            continue;
                        }

                        // Only Task entities get this tag. entityId is passed as the test id whose
                        // steps are rendered.
                        if (entityCode == EntityCode.Task && string.Equals(tagFieldValue, "TestSteps", StringComparison.CurrentCultureIgnoreCase))
                        {
                            TestStep[] testSteps = _testStepManager.GetStepsForTest(entityId).ToArray();
                            text = text.Replace(originalTag, _razorPageGenerator.GenerateRazorPageForEntity(
                                "TestStepSection",
                                testSteps));
                            continue;
                        }

                        if (entityCode == EntityCode.Release && string.Equals(tagFieldValue, "ReleaseTraceability", StringComparison.CurrentCultureIgnoreCase))
                        {
                            text = text.Replace(originalTag, _razorPageGenerator.GenerateRazorPageForEntity(
                                "ReleaseTraceabilitySection",
                                entity));
                            continue;
                        }

                        if (entityCode == EntityCode.TestSet &&
                            string.Equals(tagFieldValue, "TestRunsLinkedWithTestSet", StringComparison.CurrentCultureIgnoreCase))
                        {
                            text = text.Replace(originalTag, _razorPageGenerator.GenerateRazorPageForEntity("TestRunsLinkedWithTestSetSection", entity));
                            continue;
                        }

                        if (entityCode == EntityCode.TestSet &&
                            string.Equals(tagFieldValue, "TestsLinkedWithTestSet", StringComparison.CurrentCultureIgnoreCase))
                        {
                            text = text.Replace(originalTag, _razorPageGenerator.GenerateRazorPageForEntity("TestsLinkedWithTestSetSection", entity));
                            continue;
                        }

                        if (entityCode == EntityCode.TestConfiguration &&
                            string.Equals(tagFieldValue, "TestRunsByTestConfig", StringComparison.CurrentCultureIgnoreCase))
                        {
                            text = text.Replace(originalTag, _razorPageGenerator.GenerateRazorPageForEntity("TestRunsByTestConfigSection", entity));
                            continue;
                        }

                        // For TestSchedule, the items are filtered by TestRunId equal to this
                        // entity's id.
                        if (entityCode == EntityCode.TestSchedule && string.Equals(tagFieldValue, "TestRunItemsByTestRuns", StringComparison.CurrentCultureIgnoreCase))
                        {
                            TestRunItem[] testRunItems = _testRunItemManager.GetCollection(s => s.TestRunId == entityId).ToArray();
                            text = text.Replace(originalTag, _razorPageGenerator.GenerateRazorPageForEntity("TestRunItemsByTestRunsSection", testRunItems));
                            continue;
                        }

                        if (entityCode == EntityCode.TestSchedule &&
                            string.Equals(tagFieldValue, "TestSetsLinkedWithTestSchedule", StringComparison.CurrentCultureIgnoreCase))
                        {
                            text = text.Replace(originalTag, _razorPageGenerator.GenerateRazorPageForEntity("TestSetsLinkedWithTestSchedule", entity));
                            continue;
                        }
                    }

                    // Unlike the special tags, captions must match the tag text exactly, including
                    // case, and the first match wins.
                    var field = allFields.FirstOrDefault(x => x.Caption == tagFieldValue);
                    if (field == null)
                    {
                        //Field with this name doesn't exist, do not replace the tag.
                        continue;
                    }

                    string tagValue;
                    // The entity name is found by removing every "NbrLinked" from the field name,
                    // ignoring case. For example, "NbrLinkedX" gives "X", and the tag value is the
                    // number of linked items whose LinkedEntityCode equals "X". A field named only
                    // "NbrLinked" leaves an empty string, so its tag is skipped.
                    if (field.Name.StartsWith("NbrLinked", StringComparison.CurrentCultureIgnoreCase))
                    {
                        string linkedEntity = Regex.Replace(field.Name, "NbrLinked", string.Empty, RegexOptions.IgnoreCase);
                        if (string.IsNullOrWhiteSpace(linkedEntity))
                        {
                            continue;
                        }

                        tagValue = linkedItems.Count(x => x.LinkedEntityCode == linkedEntity).ToString();
                    }
                    else
                    {
                        // The metadata field name is tried first as a property name. Only if no
                        // such property exists is the name mapped by the property-name helper and
                        // tried again.
                        var prop = entityType.GetProperty(field.Name) ??
                                   entityType.GetProperty(_propertyNameHelper.GetDomainPropertyName(entityType, field.Name));
                        if (prop == null)
                        {
                            //Found a metadata field, but no matching property on the type, do not replace the tag.
                            continue;
                        }
                        //Retrieve the property value which will replace the name.
                        if (prop.PropertyType == typeof(string[]))
                        {
                            //Take care of multi-selects separately.
                            var tagsFromprop = prop.GetValue(entity) as string[];
                            // Multi-select values are joined with a comma and a space, so
                            // ["a","b"] becomes "a, b". A null or empty array gives an empty
                            // string.
                            if (tagsFromprop != null && tagsFromprop.Any())
                            {
                                tagValue = string.Join(", ", tagsFromprop);
                            }
                            else
                            {
                                tagValue = string.Empty;
                            }
                        }
                        else
                        {
                            // A null property value becomes an empty string. Other values use
                            // their ToString, which for numbers and dates follows the current
                            // culture.
                            tagValue = prop.GetValue(entity)?.ToString() ?? string.Empty;
                        }
                    }

                    // Replace acts on the whole current text. Every copy of the tag is handled in
                    // one pass, including copies inside content inserted by earlier tags, so later
                    // duplicate matches find nothing left to replace.
                    text = text.Replace(originalTag, tagValue);
                }
            }
            // Tags with no matching field or property, and all tags when no match was found, are
            // returned as they stood.
            return text;
        }
    }
}
