/*
 * Writes audit records for changes to Guid-keyed integration entities once the change has been
 * made. An add yields one record carrying the new entity's short info, a delete one carrying the
 * old entity's, and an update one record per changed public property, found by reflection on
 * TEntity. Each record gets a fresh Guid, the changed entity's Id as FKId and a title of the form
 * "Added …", "Deleted …" or "Updated PropertyName". The context must carry a user id other than
 * -1, or the rule throws before any record is written.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Integration.Post
{
    public class WriteIntegrationAudit<TEntity> : IBizPostRule<TEntity> where TEntity : class, IEntity, IIdentifiableEntity<Guid>
	{
		private readonly IIntegrationAuditManager _auditManager;
		private readonly ILorbevelRequestContext _context;

		public WriteIntegrationAudit(IIntegrationAuditManager auditManager, ILorbevelRequestContext context)
		{
			_auditManager = auditManager;
			_context = context;
		}

		/// <inheritdoc />
		public void Process(TEntity newEntity, TEntity oldEntity)
		{
			if (oldEntity == null && newEntity == null)
			{
				return;
			}

			// This check sits before every branch, so an unknown user stops add, delete and update
			// audits alike.
			if (_context.UserId == -1)
			{
				throw new Exception("The user ID should be known.");
			}

			if (oldEntity == null && newEntity != null)
			{
				var title = GetTitleForAddOperation();
				_auditManager.Add(new IntegrationAudit
				{
					Id = Guid.NewGuid(), 
					Title = title, 
					FKId = newEntity.Id, 
					NewValue = GetEntityShortInfo(newEntity)
				});
			}
			else if (newEntity == null && oldEntity != null)
			{
				var title = GetTitleForDeleteOperation();
				_auditManager.Add(new IntegrationAudit
				{
					Id = Guid.NewGuid(), 
					Title = title, 
					FKId = oldEntity.Id, 
					OldValue = GetEntityShortInfo(oldEntity)
				});
			}
			else
			{
				// PrepareAudits uses yield return, so properties are read and compared only as the
				// audit manager enumerates the sequence.
				var audits = PrepareAudits(oldEntity, newEntity);
				//Add audits as a batch
				_auditManager.Add(audits);
			}
		}

		/// <summary>
		/// Compares each property not marked NonAuditable by its string form, with null and
		/// whitespace both treated as empty, so a change from null to "" or "  " produces no
		/// record.
		/// </summary>
		private IEnumerable<IntegrationAudit> PrepareAudits(TEntity oldEntity, TEntity newEntity)
		{
			var propertyInfoArray = typeof(TEntity).GetProperties();

			foreach (var propertyInfo in propertyInfoArray)
			{
				var hasNonAuditableAttribute = propertyInfo.IsDefined(typeof(NonAuditableAttribute));

				if (!hasNonAuditableAttribute)
				{
					var changedPropertyName = propertyInfo.Name;
					var oldValue = propertyInfo.GetValue(oldEntity);
					var newValue = propertyInfo.GetValue(newEntity);

					var valueAsString = (oldValue ?? string.Empty).ToString();
					var newValueAsString = (newValue ?? string.Empty).ToString();
					if (string.IsNullOrWhiteSpace(valueAsString))
					{
						valueAsString = string.Empty;
					}
					if (string.IsNullOrWhiteSpace(newValueAsString))
					{
						newValueAsString = string.Empty;
					}
					if (valueAsString != newValueAsString)
					{
						// Bool values are recorded as Y/N; e.g. false to true gives "N" and "Y". A
						// null bool? has the string "", matches no case, keeps its null value and
						// is recorded as "N/A".
						if (propertyInfo.PropertyType == typeof(bool) || propertyInfo.PropertyType == typeof(bool?))
						{
							switch (valueAsString.ToLower())
							{
								case "true":
								case "yes":
									oldValue = "Y";
									break;
								case "false":
								case "no":
									oldValue = "N";
									break;
								default:
									break;
							}
							switch (newValueAsString.ToLower())
							{
								case "true":
								case "yes":
									newValue = "Y";
									break;
								case "false":
								case "no":
									newValue = "N";
									break;
								default:
									break;
							}
						}
						// A non-empty string value of a property named Password is recorded as
						// "***"; an empty string stays empty, so the record still shows a password
						// being set or cleared.
						if (changedPropertyName == "Password")
						{
							if (!String.IsNullOrEmpty(oldValue as string))
							{
								oldValue = "***";
							}

							if (!String.IsNullOrEmpty(newValue as string))
							{
								newValue = "***";
							}
						}
						yield return CreateAuditForUpdatedEntity(oldEntity.Id, changedPropertyName, oldValue, newValue);
					}
				}
			}
		}

		/// <summary>
		/// Null values become "N/A", which differs from an empty string, which is kept as an empty
		/// value.
		/// </summary>
		public static IntegrationAudit CreateAuditForUpdatedEntity(Guid oldEntityId, string propertyName, object oldValue, object newValue)
		{
			return new IntegrationAudit
			{
				Id = Guid.NewGuid(), 
				FKId = oldEntityId, 
				OldValue = (oldValue ?? "N/A").ToString(), 
				NewValue = (newValue ?? "N/A").ToString(),
				Title = GetTitleForUpdated(propertyName)
			};
		}
		private static string GetTitleForUpdated(string propertyName)
		{
			return $"Updated {propertyName}";
		}

        private string GetTitleForAddOperation()
        {
            var entityName = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityExtension.GetEntityCode<TEntity>());
            return $"Added {entityName}";
        }

        private string GetTitleForDeleteOperation()
        {
            var entityName = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityExtension.GetEntityCode<TEntity>());
            return $"Deleted {entityName}";
        }

        /// <summary>
        /// Only FieldLookupItem and MappingItem give short info, the internal and external parts
        /// joined by "/", e.g. "A/B"; any other entity gives an empty string.
        /// </summary>
        private string GetEntityShortInfo(TEntity entity)
        {
            var fieldLookupItem = entity as FieldLookupItem;
            if (fieldLookupItem != null)
                return fieldLookupItem.InternalFieldValue + "/" + fieldLookupItem.ExternalFieldValue;

            var mappingItem = entity as MappingItem;
            if (mappingItem != null)
                return mappingItem.InternalFieldName + "/" + mappingItem.ExternalFieldName;

            return string.Empty;
        }
    }
}
