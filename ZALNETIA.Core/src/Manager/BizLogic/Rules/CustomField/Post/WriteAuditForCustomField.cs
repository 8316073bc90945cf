/*
 * Records audit entries when a custom field is added, deleted or updated. Process tells the case
 * apart by which of old and new is null. It then points the shared request context at the custom
 * field (entity code, field Id as FKId, group Id as ProjId), calls the audit manager, and puts the
 * saved context values back. For updates, PrepareAudits compares the two fields' public properties
 * that lack NonAuditable by their string values and yields one audit per difference, showing
 * boolean values as Y or N.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Post
{
    using Audit = ZALNETIA.Common.Domain.Audit;

    public class WriteAuditForCustomField : IBizPostRule<ZALNETIA.Common.Domain.CustomField>
    {

        private readonly IAuditNewManager _auditManager;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public WriteAuditForCustomField(IAuditNewManager auditManager, ILorbevelRequestContext lorbevelRequestContext)
        {
            _auditManager = auditManager;
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public void Process(ZALNETIA.Common.Domain.CustomField newEntity, ZALNETIA.Common.Domain.CustomField oldEntity)
        {
            // With both null there is nothing to audit, and the context is left untouched.
            if ((oldEntity == null) && (newEntity == null))
            {
                return;
            }

            // The three context values changed below are saved here so they can be restored once
            // the audits are added.
            EntityCode originalEntityCode = _lorbevelRequestContext.EntityCode;
            int? originalFkId = _lorbevelRequestContext.FKId;
            int originalProjId = _lorbevelRequestContext.ProjId;

            // This is set before branching, so all three branches call the audit manager with the
            // custom field entity code in the context.
            _lorbevelRequestContext.EntityCode = EntityCode.CustomField;

            if (oldEntity == null) // Added
            {
                _lorbevelRequestContext.FKId = newEntity.Id;
                _lorbevelRequestContext.ProjId = newEntity.GroupId;

                _auditManager.Add(new Audit
                                  {
                                      Title = "Added Custom Field",
                                      OldValue = "N/A",
                                      NewValue = newEntity.Name
                                  });
            }
            else if (newEntity == null) // Deleted
            {
                _lorbevelRequestContext.FKId = oldEntity.Id;
                _lorbevelRequestContext.ProjId = oldEntity.GroupId;

                _auditManager.Add(new Audit
                                  {
                                      Title = "Deleted Custom Field",
                                      OldValue = oldEntity.Name,
                                      NewValue = "N/A"
                                  });
            }
            else // Updated
            {
                _lorbevelRequestContext.FKId = newEntity.Id;
                _lorbevelRequestContext.ProjId = newEntity.GroupId;

                // PrepareAudits uses yield return, so the property comparisons run only when the
                // sequence is enumerated.
                IEnumerable<Audit> audits = PrepareAudits(oldEntity, newEntity);
                _auditManager.Add(audits);
            }

            // Restoring the context puts back the entity code, FKId and ProjId that the caller had
            // before this rule ran.
            _lorbevelRequestContext.EntityCode = originalEntityCode;
            _lorbevelRequestContext.FKId = originalFkId;
            _lorbevelRequestContext.ProjId = originalProjId;
        }

        private IEnumerable<Audit> PrepareAudits(ZALNETIA.Common.Domain.CustomField oldEntity, ZALNETIA.Common.Domain.CustomField newEntity)
        {
            // Each property is compared by reflection, so properties added to CustomField are
            // audited unless marked NonAuditable.
            PropertyInfo[] properties = typeof(ZALNETIA.Common.Domain.CustomField).GetProperties();

            foreach (PropertyInfo property in properties)
            {
                if (Attribute.IsDefined(property, typeof(NonAuditableAttribute)))
                {
                    continue;
                }

                string propertyName = property.Name;
                object oldValue = property.GetValue(oldEntity, null);
                object newValue = property.GetValue(newEntity, null);

                // Null and whitespace-only values both become empty, so a change between null, ""
                // and "  " produces no audit.
                string oldValueStr = (oldValue ?? string.Empty).ToString();
                string newValueStr = (newValue ?? string.Empty).ToString();

                if (string.IsNullOrWhiteSpace(oldValueStr))
                {
                    oldValueStr = string.Empty;
                }

                if (string.IsNullOrWhiteSpace(newValueStr))
                {
                    newValueStr = string.Empty;
                }

                // The comparison uses the normalized strings. Example: a value going from 5 to 6
                // yields an audit titled "Updated" plus the property name.
                if (oldValueStr != newValueStr)
                {
                    string title = string.Format("Updated {0}", propertyName);

                    // Boolean ToString gives "True" or "False", which the lowercased switches
                    // below turn into Y or N. A string matching none of the cases keeps its
                    // original value, so a nullable bool going from null to true shows "N/A" to
                    // "Y".
                    if ((property.PropertyType == typeof(bool)) ||
                        (property.PropertyType == typeof(bool?)))
                    {
                        switch (oldValueStr.ToLower())
                        {
                            case "true":
                            case "yes": // This is to handle the very old valuation blank data - not to be done for any other application
                                {
                                    oldValue = "Y";
                                    break;
                                }

                            case "false":
                            case "no": // This is to handle the very old valuation blank data - not to be done for any other application
                                {
                                    oldValue = "N";
                                    break;
                                }
                        }

                        switch (newValueStr.ToLower())
                        {
                            case "true":
                            case "yes": // This is to handle the very old valuation blank data - not to be done for any other application
                                {
                                    newValue = "Y";
                                    break;
                                }

                            case "false":
                            case "no": // This is to handle the very old valuation blank data - not to be done for any other application
                                {
                                    newValue = "N";
                                    break;
                                }
                        }
                    }

                    // The audit shows the original values, not the normalized strings. A null
                    // becomes "N/A", and a whitespace-only value appears as it is.
                    yield return new Audit
                                 {
                                     OldValue = (oldValue ?? "N/A").ToString(),
                                     NewValue = (newValue ?? "N/A").ToString(),
                                     Title = title
                                 };
                }
            }
        }
    }
}
