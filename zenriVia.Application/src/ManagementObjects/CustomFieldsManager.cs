/*
 * Loads, adds or updates, and deletes custom field definitions through a COM component that is
 * created by ProgID and given the caller's session. Load walks a recordset until EOF and turns
 * each row into a CustomField. Add and Delete both find a field id from two values: a form name
 * taken from the entity code, and a column name made of "Custom" plus the field number. An id of 0
 * means no such field exists. Add updates a field in place when its type is unchanged, and deletes
 * and re-adds it when the type differs.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using zenriVia.Application.My;
using zenriVia.Application.DataObjects;
using System.Collections.Generic;

namespace zenriVia.Application.ManagementObjects
{
    public class CustomFieldsManager
    {
        public CustomFieldsManager()
        {
        }

        /// <summary>
        /// If the recordset is already at EOF, the loop never runs and an empty array is returned.
        /// </summary>
        public static CustomField[] Load(AuthenticationData AuthenticationData, string Entity)
        {
            List<CustomField> customFields = new();
            dynamic objSession = PersonManager.GetSession(AuthenticationData);

            dynamic objCustomFields = Interaction.CreateObject("lormeTro.CustomFields");
            dynamic result = objCustomFields.Load(Session: objSession, EntityCode: Entity);

            while (!result.EOF)
            {
                // Both numbers are parsed from their string form, so a value that is not numeric
                // throws FormatException.
                int intCustomFieldNbr = int.Parse(Conversions.ToString(result.Fields("CustomFieldNbr").Value));
                int intFieldSize = int.Parse(Conversions.ToString(result.Fields("FieldSize").Value));
                CustomField objCustomField = new()
                {
                    CustomFieldNbr = intCustomFieldNbr,
                    FieldName = Conversions.ToString(result.Fields("FieldName").Value),
                    EntityCode = Entity,
                    FieldSize = intFieldSize,
                    FieldType = Conversions.ToString(result.Fields("FieldType").Value),
                    IsRequired = Conversions.ToString(result.Fields("IsRequired").Value)
                };

                customFields.Add(objCustomField);
                // Advancing each pass is what lets the loop reach EOF; without it the loop would
                // not end.
                result.MoveNext();
            }
            return customFields.ToArray();
        }

        /// <summary>
        /// Returns the number that the component's Add gives back when a field is created or
        /// recreated. It returns 0 when an existing field is updated in place.
        /// </summary>
        public static int Add(AuthenticationData AuthenticationData, CustomField CustomField, string LookUpsValues = "")
        {
            Custom customManager = new();
            dynamic objSession = PersonManager.GetSession(AuthenticationData);
            // An entity code such as "List-Orders" gives the form name "Orders"; any other code is
            // used unchanged.
            if (CustomField.EntityCode.StartsWith("List-"))
            {
                objSession["FormName"] = CustomField.EntityCode.Substring("List-".Length);
            }
            else
            {
                objSession["FormName"] = CustomField.EntityCode;
            }
            objSession["EdgeUI-Enabled"] = "Y";

            dynamic objCustomFields = Interaction.CreateObject("lormeTro.CustomFields");

            // The column name comes from the field number, so number 7 gives "Custom7". A result
            // that converts to 0 means the field is not there yet.
            object customFieldIdResult = objCustomFields.GetFieldId(
                Session: objSession,
                ProjId: AuthenticationData.ProjId,
                FormName: objSession["FormName"],
                ColName: $"Custom{CustomField.CustomFieldNbr}",
                CustomFieldNbr: CustomField.CustomFieldNbr
            );

            int fieldId = Conversions.ToInteger(customFieldIdResult);
            int newCustomFieldNbr = 0;

            if (fieldId != 0)
            {
                // Get the existing field to check its type
                dynamic getResult = objCustomFields.GetForUpdate(
                    Session: objSession,
                    FieldId: fieldId
                );

                // The stored type is compared with the requested one at run time through the
                // dynamic recordset field.
                if (getResult.Fields("FieldType").Value != CustomField.FieldType)
                {
                    // If field type changed, delete and recreate
                    Delete(AuthenticationData, CustomField.EntityCode, CustomField.CustomFieldNbr);
                    
                    // Delete looks up the field id again and removes the field. The add then
                    // reuses the same field number with the new type and LookUpsValues.
                    object addResult = objCustomFields.Add(
                        Session: objSession,
                        EntityCode: CustomField.EntityCode,
                        CustomFieldNbr: CustomField.CustomFieldNbr,
                        FieldName: CustomField.FieldName,
                        FieldType: CustomField.FieldType,
                        FieldSize: CustomField.FieldSize,
                        FieldRule: "",
                        IsRequired: CustomField.IsRequired,
                        strValues: LookUpsValues
                    );
                    newCustomFieldNbr = Conversions.ToInteger(addResult);
                }
                else
                {
                    // Update existing field
                    getResult.Fields("FieldSize").Value = CustomField.FieldSize;
                    getResult.Fields("FieldName").Value = CustomField.FieldName;
                    getResult.Fields("FieldType").Value = CustomField.FieldType;
                    getResult.Fields("IsRequired").Value = CustomField.IsRequired;
                    
                    // The edited recordset is written back. newCustomFieldNbr is not set on this
                    // path, so the caller gets 0.
                    objCustomFields.Update(
                        Session: objSession,
                        rs: getResult
                    );
                }
            }
            else
            {
                // Add new field
                object addResult = objCustomFields.Add(
                    Session: objSession,
                    EntityCode: CustomField.EntityCode,
                    CustomFieldNbr: CustomField.CustomFieldNbr,
                    FieldName: CustomField.FieldName,
                    FieldType: CustomField.FieldType,
                    FieldSize: CustomField.FieldSize,
                    FieldRule: "",
                    IsRequired: CustomField.IsRequired,
                    strValues: LookUpsValues
                );
                newCustomFieldNbr = Conversions.ToInteger(addResult);
            }

            return newCustomFieldNbr;
        }

        /// <summary>
        /// Finds the field id the same way Add does. When no field matches, the id is 0 and nothing
        /// is deleted, so deleting a missing field does nothing.
        /// </summary>
        public static void Delete(AuthenticationData AuthenticationData, string Entity, int CustomFieldNumber)
        {
            dynamic objSession = PersonManager.GetSession(AuthenticationData);
            if (Entity.StartsWith("List-"))
            {
                objSession["FormName"] = Entity.Substring("List-".Length);
            }
            else
            {
                objSession["FormName"] = Entity;
            }

            dynamic objCustomFields = Interaction.CreateObject("lormeTro.CustomFields");

            object fieldIdResult = objCustomFields.GetFieldId(
                Session: objSession,
                ProjId: AuthenticationData.ProjId,
                FormName: objSession["FormName"],
                ColName: $"Custom{CustomFieldNumber}",
                CustomFieldNbr: CustomFieldNumber
            );

            int fieldId = Conversions.ToInteger(fieldIdResult);
            if (fieldId != 0)
            {
                objCustomFields.Delete(
                    Session: objSession,
                    FieldId: fieldId
                );
            }
        }
    }
}
