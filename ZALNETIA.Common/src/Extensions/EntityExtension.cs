/*
 * Links domain entity types to EntityCode values through one lazily built type-to-code dictionary.
 * Lookups by type or by instance return the mapped code or Unknown, and the name helper returns
 * the code's enum name. The reverse lookups return the first type registered for a code, falling
 * back to Domain.Default. The file also clears an entity's custom value slots in place.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Common.Domain.Views.Report;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALNETIA.Common.Extensions
{
	public static class EntityExtension
	{
		/// <summary>
		/// Backing field for the lazy map, null until its first use.
		/// </summary>
		private static Dictionary<Type, EntityCode> _entitycodesDictionary;

		private static Dictionary<Type, EntityCode> EntitycodesDictionary
		{
			get
			{
				// Built on the first read and reused afterwards. Several types share a code, for
				// example Defect and DefectAdHoc both map to Bugs, so the map is many-to-one.
				return _entitycodesDictionary ?? (_entitycodesDictionary = new Dictionary<Type, EntityCode>
					{
						{typeof(Defect), EntityCode.Bugs},
						{typeof(DefectAdHoc), EntityCode.Bugs},
						{typeof(Project), EntityCode.Projects},
						{typeof(CustomField), EntityCode.CustomFields},
						{typeof(Test), EntityCode.Tests},
						{typeof(TestAdHoc), EntityCode.Tests},
						{typeof(TestConfiguration), EntityCode.TestConfigurations},
						{typeof(ReportTestRunsByReleaseAndConfiguration), EntityCode.TestConfigurations},
						{typeof(TestRun), EntityCode.TestRuns},
						{typeof(TestRunAdHoc), EntityCode.TestRunsAdHoc},
						{typeof(TestStep), EntityCode.TestSteps},
						{typeof(TestSet), EntityCode.TestSets},
						{typeof(TestSetAdHoc), EntityCode.TestSets},
						{typeof(ReportTestRunsByReleaseAndTestSet), EntityCode.TestSets},
						{typeof(TestSetItem), EntityCode.TestSetItems},
						{typeof(TestRunResult), EntityCode.TestRunResults},
						{typeof(Release), EntityCode.Releases},
						{typeof(ViewRelease), EntityCode.Releases},
						{typeof(TestHost), EntityCode.TestHosts},

						{typeof(TestRunItem), EntityCode.TestRunItems},
						{typeof(FileAttachment), EntityCode.Attachments},
						{typeof(Automation), EntityCode.TestAutomations},
						{typeof(Requirement), EntityCode.FunctionalSpecs},
						{typeof(RequirementAdHoc), EntityCode.FunctionalSpecs},
						{typeof(ReportTestRunsByReleaseAndRequirement), EntityCode.FunctionalSpecs},
						{typeof(Note), EntityCode.Notes},
						{typeof(ProjectTask), EntityCode.ProjectTasks},
						{typeof(AgileTaskAdHoc), EntityCode.ProjectTasks},
						{typeof(ProjectPlan), EntityCode.ProjectPlans},
						{typeof(Dept), EntityCode.Depts},
						{typeof(Integration), EntityCode.Integrations},
						{typeof(Connect), EntityCode.ConnectorConnection},
						{typeof(MappingItem), EntityCode.ConnectorMappingItem},
						{typeof(FieldLookupItem), EntityCode.ConnectorFieldLookupItem},
						{typeof(LinkedItem), EntityCode.Traceability},
						{typeof(Filter), EntityCode.Filters},
						{typeof(Folder), EntityCode.Folders},
						{typeof(TestVersion), EntityCode.TestVersioning},
						{typeof(TestSchedule), EntityCode.TestSchedules},
						{typeof(Contact), EntityCode.Contacts},
						
						{typeof(ExploratoryTest), EntityCode.ExploratoryTests},
						{typeof(ExploratoryTestStep), EntityCode.ExploratoryTestSteps},
						{typeof(Validation), EntityCode.Lookups},
						{typeof(Person), EntityCode.Persons},
						{typeof(DeptPerson), EntityCode.Persons},
						{typeof(List), EntityCode.Lists},
						{typeof(ListManagerEntity), EntityCode.ListManager},
						{typeof(EmailAlert), EntityCode.EmailAlerts},
						{typeof(ListAlert), EntityCode.ListAlerts},
						{typeof(Workflow), EntityCode.Workflows},

						{typeof(GalleryItem), EntityCode.GalleryItems},
						{typeof(WorkHour), EntityCode.WorkHours}
					});
			}
		}

		/// <summary>
		/// Looks up the declared type argument exactly, so a subclass that is not listed gives
		/// Unknown even when its base class is listed.
		/// </summary>
		public static EntityCode GetEntityCode<TEntity>() where TEntity : IEntity
		{
			return EntitycodesDictionary.TryGetValue(typeof(TEntity), out EntityCode entityCode)
				? entityCode
				: EntityCode.Unknown;
		}

		/// <summary>
		/// Uses the runtime type, so an instance is looked up by its concrete class. A null entity
		/// throws when GetType is called.
		/// </summary>
		public static EntityCode GetEntityCode(this IEntity entity)
		{
			return EntitycodesDictionary.TryGetValue(entity.GetType(), out EntityCode entityCode)
					? entityCode
					: EntityCode.Unknown;
		}

		// for use in place of GetEntityCode<xxx>() to avoid reflection in the calling code,
		// as default<T> is unbounded generic
		public static string GetEntityName<TEntity>()
		{
			EntityCode entityCode = EntityCode.Unknown;
			EntitycodesDictionary.TryGetValue(typeof(TEntity), out entityCode);

			// Convert.ToString on the enum gives its member name, for example "Bugs" for Defect.
			return Convert.ToString(entityCode);
		}

		public static Type GetEntityType(this EntityCode entityCode)
		{
			// Unknown maps straight to Domain.Default without scanning the map.
			if (entityCode == EntityCode.Unknown)
			{
				return typeof(Domain.Default);
			}

			// Scans the values one by one, and a code with no registered type also falls back to
			// Domain.Default.
			if (!EntitycodesDictionary.Any(kvp => kvp.Value == entityCode))
			{
				return typeof(Domain.Default);
			}

			// For a shared code the result follows the dictionary's enumeration order, which for
			// this add-only map follows the listing, so Bugs yields Defect rather than
			// DefectAdHoc.
			return EntitycodesDictionary.First(kvp => kvp.Value == entityCode).Key;
		}

		public static Type GetEntityType(this string entityCodeName)
		{
			// This Enum.TryParse overload is case-sensitive and also accepts numeric strings. A
			// failed parse returns Domain.Default.
			if (Enum.TryParse(entityCodeName, out EntityCode entityCode))
			{
				return GetEntityType(entityCode);
			}

			return typeof(Domain.Default);
		}

		public static void ResetAllCustomFields(this IEntity entity)
		{
			// Only entities that implement ICustomSpecificDomainEntity have custom values. Other
			// entities, and those whose array is null, are left untouched.
			string[] customValues = (entity as ICustomSpecificDomainEntity)?.CustomValues;

			if (customValues == null)
			{
				return;
			}

			// Nulls each slot in place and keeps the array and its length, so anyone holding the
			// same array reference sees the cleared values.
			for (int i = 0; i < customValues.Length; i++)
			{
				customValues[i] = null;
			}
		}
	}
}
