/*
 * Builds export file content for lists of entities. Field metadata is turned into FieldInfo column
 * descriptors by GetFieldsInfo, and these are passed with the entities to
 * ContentForExportToFileCreator, which renders the plain, CSV or XML output. The Test paths also
 * add step data. For CSV they append seven step columns with values filled per test. For XML they
 * merge TestStep elements into Steps elements, matching each element back to its entity by test
 * id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Entity.UI.Test;
using ralbeRio.Service.Entity.UI.TestSchedule;
using ServiceStack.Text;
using FieldInfo = ZALNETIA.Common.ContentForExportToFileCreator.FieldInfo;

namespace ralbeRio.Service
{
    public static class ContentForExportToFile
    {
        /// <summary>
        /// Return the file Content
        /// </summary>
        public static string GetFileContent<T>(List<T> entities, IMetadataManager metadataManager, EntityCode entityCode, int projId, int deptId, int userId, bool getAllFields) where T : IEntity
        {
            // getAllFields set to true exports every project field for the entity code; false
            // exports only the columns this user saved for the project and department.
            IEnumerable<Metadata> fieldMetadata;

            //== export all project fields/export saved fields.
            if (getAllFields)
            {
                fieldMetadata = GetAllFields(metadataManager, entityCode, projId);
            }
            else
            {
                fieldMetadata = GetUserSavedFields(metadataManager, entityCode, userId, projId, deptId);
            }

            List<FieldInfo> fieldsInfo = GetFieldsInfo(fieldMetadata);
            return ContentForExportToFileCreator.GetFileContent(entities, fieldsInfo);
        }

        /// <summary>
        /// Return the content for CSV File
        /// </summary>
        public static string GetCSVFileContent<T>(List<T> entities, IEnumerable<Metadata> fieldMetadata, string dateFormat, double tzOffset)
        {
            List<FieldInfo> fieldsInfo = GetFieldsInfo(fieldMetadata);
            return ContentForExportToFileCreator.GetCSVFileContent(entities, fieldsInfo, dateFormat, tzOffset);
        }

        /// <summary>
        /// Return the content for XML File
        /// </summary>
        public static string GetXMLFileContent<T>(EntityCode entityCode, List<T> entities, IEnumerable<Metadata> fieldMetadata, string dateFormat, double tzOffset)
        {
            List<FieldInfo> fieldsInfo = GetFieldsInfo(fieldMetadata);
            var xDocument = ContentForExportToFileCreator.GetXMLFileContent(entityCode, entities, fieldsInfo);
            // The declaration is prepended because XDocument.ToString leaves it out. If the
            // creator returns null, both operands are null and the concatenation yields an empty
            // string.
            return xDocument?.Declaration + xDocument?.ToString();
        }

        /// <summary>
        /// Exports tests as CSV with step columns added to the metadata columns. allInfoData
        /// receives exactly one step table per entity, in entity order, so its entries line up by
        /// position with entities.
        /// </summary>
        public static string GetCSVFileContentForTestEntity(List<TestResponseSingle> entities, IEnumerable<Metadata> fieldMetadataForTest, string dateFormat, double tzOffset)
        {
            // Each step row built below holds seven values in the same order as these seven column
            // names: sequence, stop-on-fail flag, step text or called test, expected result,
            // called test id, called test title and parameters.
            List<FieldInfo> fieldsInfo = GetFieldsInfo(fieldMetadataForTest);

            //== add the custom columns to be displayed from TestSteps - specific columns
            List<string> customColumns = new List<string>
            {
                "Step_Seq",
                "Step_Critical",
                "Step_Steps",
                "Step_Expected Result",
                "Step_CallToTestId",
                "Step_CallToTestTitle",
                "Step_CallToTestParams"
            };

            //== get data
            var allInfoData = new List<List<List<string>>>();
            foreach (var entity in entities)
            {
                if (entity.TestStep != null && entity.TestStep.Any())
                {
                    //== convert step entity to string
                    List<List<string>> stepsInfo = new List<List<string>>();
                    // These two are reassigned on every step, so no value carries over from a
                    // previous step.
                    string stepCallTestId = "";
                    string callTestParams = "";
                    foreach (TestStep testStep in entity.TestStep)
                    {
                        // A step that calls another test shows the called title instead of its own
                        // text. For example, CallToTestId 12 with title Login gives "Call Test
                        // Login" and id "12", while CallToTestId 0 keeps Steps and leaves the id
                        // cell empty.
                        string stepName = testStep.CallToTestId > 0 ? $"Call Test {testStep.CallToTestTitle}" : testStep.Steps;
                        stepCallTestId = testStep.CallToTestId == 0 ? "" : testStep.CallToTestId.ToString();
                        // Parameters are serialized with ServiceStack's ToJson only when the
                        // collection is non-null and has items; otherwise the cell is an empty
                        // string.
                        callTestParams = (testStep.CallToTestParams?.Count ?? 0) == 0 ? "" : testStep.CallToTestParams.ToJson();

                        // IsStoppedOnFail is written under the Step_Critical column as Y or N.
                        stepsInfo.Add(new List<string>
                        {
                            testStep.Seq.ToString(),
                            testStep.IsStoppedOnFail ? "Y" : "N",
                            stepName,
                            testStep.ExpectedResult,
                            stepCallTestId,
                            testStep.CallToTestTitle,
                            callTestParams
                        });
                    }
                    allInfoData.Add(stepsInfo);
                }
                else //== entity doesn't have testSteps - empty table
                {
                    // A test without steps still gets a single row of seven empty cells, which
                    // keeps the one-entry-per-entity alignment with entities intact.
                    allInfoData.Add(new List<List<string>>
                    {
                        new List<string> {"", "", "", "", "", "", ""}
                    });
                }
            }

            return ContentForExportToFileCreator.GetCSVFileContent(entities, customColumns, allInfoData, fieldsInfo, dateFormat, tzOffset);
        }

        public static string GetCSVFileContentForTestScheduleEntity(List<TestScheduleResponseSingle> entities, IEnumerable<Metadata> fieldMetadata, string dateFormat, double tzOffset)
        {
            List<FieldInfo> fieldsInfo = GetFieldsInfo(fieldMetadata);
            return ContentForExportToFileCreator.GetCSVFileContent(entities, fieldsInfo, dateFormat, tzOffset);
        }

        /// <summary>
        /// Generates the test XML first, then attaches TestStep elements. If the document already
        /// contains Steps elements, they are filled in place. A new Steps element is built and
        /// appended under each Test element only when none exist.
        /// </summary>
        public static string GetXMLFileContentForTestEntity(List<TestResponseSingle> entities, IEnumerable<Metadata> fieldMetadataForTest, IEnumerable<Metadata> fieldMetadataForTestStep)
        {
            List<FieldInfo> fieldsInfo = GetFieldsInfo(fieldMetadataForTest);

            var xDocument = ContentForExportToFileCreator.GetXMLFileContent(EntityCode.Test, entities, fieldsInfo);
            //== existing steps root elements
            var stepsElements = xDocument.Descendants("Steps").Select(e => e).ToList();
            if (stepsElements != null && stepsElements.Any())
            {
                foreach (XElement stepElement in stepsElements)
                {
                    var testStepElements = GetTestStepElementsForExistingStepsRootElement(stepElement, fieldMetadataForTestStep, entities);
                    if (testStepElements != null)
                    {
                        stepElement.Add(testStepElements);
                    }
                }
            }
            else
            {
                //== no steps root element - add one to each test
                var testsElements = xDocument.Descendants("Test").Select(e => e);
                if (testsElements != null && testsElements.Any())
                {
                    foreach (XElement testElement in testsElements)
                    {
                        var stepsElement = GetStepsElement(testElement, fieldMetadataForTestStep, entities);
                        if (stepsElement != null)
                        {
                            testElement.Add(stepsElement);
                        }
                    }
                }
            }
            return xDocument.Declaration + xDocument.ToString();
        }

        /// <summary>
        /// get the testSteps data
        /// </summary>
        private static IEnumerable<XElement> GetTestStepElementsForExistingStepsRootElement(XElement stepsRootElement, IEnumerable<Metadata> fieldMetadataForTestStep, List<TestResponseSingle> entities)
        {
            // The whole text value must parse as an integer. Convert.ToInt32 throws on an empty or
            // non-numeric value, unlike the TryParse used in GetStepsElement, which returns null
            // instead.
            int testId = Convert.ToInt32(stepsRootElement.Value);
            var test = entities.FirstOrDefault(x => x.Id == testId);
            // Returning null for an unknown id or a test without steps tells the caller to leave
            // that Steps element as it is.
            if (test == null)
            {
                return null;
            }

            if (test.TestStep == null || !test.TestStep.Any())
            {
                return null;
            }
            var fieldsInfoTestStep = GetFieldsInfo(fieldMetadataForTestStep);
            // Steps are rendered as their own XML document under EntityCode.TestStep, and only its
            // TestStep descendants are kept, so whatever root wraps them is discarded.
            var testStepElements = ContentForExportToFileCreator.GetXMLFileContent(EntityCode.TestStep, test.TestStep, fieldsInfoTestStep).Descendants("TestStep").Select(e => e);
            return testStepElements;
        }

        /// <summary>
        /// create a new steps root element
        /// </summary>
        private static XElement GetStepsElement(XElement testRootElement, IEnumerable<Metadata> fieldMetadataForTestStep, List<TestResponseSingle> entities)
        {
            int testId;
            // Here the test id comes from a TestId attribute on the Test element. A missing or
            // non-integer attribute, an unknown id or an empty step list each yield null, and no
            // Steps element is added.
            XAttribute attribute = testRootElement.Attribute("TestId");
            if (attribute == null)
            {
                return null;
            }

            if (!Int32.TryParse(attribute.Value, out testId))
            {
                return null;
            }

            var test = entities.FirstOrDefault(x => x.Id == testId);
            if (test == null)
            {
                return null;
            }

            if (test.TestStep == null || !test.TestStep.Any())
            {
                return null;
            }
            var fieldsInfoTestStep = GetFieldsInfo(fieldMetadataForTestStep);

            XElement stepsElement = new XElement("Steps");
            var testStepElements = ContentForExportToFileCreator.GetXMLFileContent(EntityCode.TestStep, test.TestStep, fieldsInfoTestStep).Descendants("TestStep").Select(e => e);
            if (testStepElements != null)
            {
                stepsElement.Add(testStepElements);
            }
            return stepsElement;
        }

        private static IEnumerable<Metadata> GetUserSavedFields(IMetadataManager metadataManager, EntityCode entityCode, int userId, int projId, int deptId)
        {
            var fieldMetadata = metadataManager.GetUserSavedFields(entityCode, userId, projId, deptId, true);
            // Both field sources pass their metadata through
            // ReplaceFieldHelper.ReplaceInternalValueOfFieldName with the same flag before it is
            // used for export.
            ReplaceFieldHelper.ReplaceInternalValueOfFieldName(entityCode, fieldMetadata, true);
            return fieldMetadata;
        }

        private static IEnumerable<Metadata> GetAllFields(IMetadataManager metadataManager, EntityCode entityCode, int projId)
        {
            var fieldMetadata = metadataManager.GetProjectFields(entityCode, projId);
            ReplaceFieldHelper.ReplaceInternalValueOfFieldName(entityCode, fieldMetadata, true);
            return fieldMetadata;
        }

        /// <summary>
        /// Copies only Caption, FieldType and Name from each metadata item, keeping input order. An
        /// empty sequence gives an empty list; a null one throws when the foreach starts.
        /// </summary>
        private static List<FieldInfo> GetFieldsInfo(IEnumerable<Metadata> fieldMetadata)
        {
            List<FieldInfo> fieldsInfo = new List<FieldInfo>();

            foreach (var field in fieldMetadata)
            {
                fieldsInfo.Add(new FieldInfo()
                {
                    Caption = field.Caption,
                    FieldType = field.FieldType,
                    Name = field.Name
                });
            }

            return fieldsInfo;
        }
    }
}
