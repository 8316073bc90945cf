/*
 * Wires the application's object graph into a SimpleInjector container, and every registration
 * here is a singleton. Init calls the business, mapping, repository, manager and caching helpers
 * in turn, then adds the settings providers and LDAP services. Most registrations are factory
 * lambdas that pull their dependencies from the same container. They run only at first resolution,
 * so a lambda may name a service that is registered further down or in a later helper. Each data
 * repository is registered once under its own interface and, where needed, a second time under the
 * generic IDataRepository interface. Each generic ManagerBase sits over that generic view, and the
 * specific manager is built beside it.
 */
using System;

using ZALNETIA.Caching;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Business.Email;
using ZALNETIA.Core.Business.Security;
using ZALNETIA.Core.Business.Storage;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Business.Email;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Manager;
using ZALNETIA.Core.Manager.Helpers;
using ZALNETIA.Core.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.Mapping;
using ZALNETIA.Core.Repository.Repositories;
using ZALNETIA.Core.Repository.SpecialRepositories;

using jalteRen.Manager;
using jalteRen.Manager.Contracts;

using SimpleInjector;

namespace Bootstrapper
{
	/// <summary>
	/// Only Init is public; the helpers exist to group registrations and share the one container
	/// passed in.
	/// </summary>
	public static class Bootstrapper
	{
		/// <summary>
		/// Call once on a fresh container before anything is resolved. SimpleInjector locks the
		/// container at first resolution and rejects further registrations after that.
		/// </summary>
		public static void Init( Container container )
		{
			// IConfigProvider is registered here but reads IGlobalSettingsProvider, which is
			// registered further down in this method. The order is valid only because the factory
			// runs lazily.
			InitBusiness( container );
			InitMapping( container );
			InitRepositories( container );
			InitManagers( container );
			// Runs after InitRepositories even though the repository factories ask for
			// IQacRepositoryCache. This works because those factories run lazily.
			InitCaching( container );

			//управляющие
			container.RegisterSingleton<IGlobalSettingsProvider, AppSettingsProvider>();
			container.RegisterSingleton<ILDAPSettingsProvider, LDAPSettingsProvider>();
			container.RegisterSingleton<ISSOSettingsProvider, SSOSettingsProvider>();
			// Registered here rather than in InitRepositories, and without a generic
			// IDataRepository alias, so it can be resolved only through IDeptRepository.
			container.RegisterSingleton<IDeptRepository, DeptRepository>();
			container.RegisterSingleton<ILogManager, LorbevelLogManager>();
			container.RegisterSingleton<ILDAPManager, LDAPManager>();
			// Both types are written with their full namespace so the binding names the jalteRen
			// types explicitly.
			container.RegisterSingleton<jalteRen.Manager.Contracts.IAddNewUserHelper, jalteRen.Manager.AddNewUserHelper>();
			container.RegisterSingleton<ILDAPLoginManager, LDAPLoginManager>();
		}

		/// <summary>
		/// Swaps the override flag only around the cache registration, so the relaxed rule does not
		/// leak into other registrations.
		/// </summary>
		private static void InitCaching( Container container )
		{
			//DI-регистрации, требующие, чтобы AllowOverridingRegistrations было true.
			container.Options.AllowOverridingRegistrations = true;

			//т.к. при тестах нам не нужно кэширование, то по умолчанию стоит регистрация пустышки.
			container.RegisterSingleton<IQacRepositoryCache, QacRepositoryCacheStub>();

			// With the flag back to false, any later second registration of an already registered
			// service throws instead of silently replacing it.
			container.Options.AllowOverridingRegistrations = false;
		}

		private static void InitMapping( Container container )
		{
			// The mapper and the property-name helper are shared by every repository factory below
			// that resolves IDomainMapper.
			container.RegisterSingleton<IDomainMapper, DomainMapper>();
			container.RegisterSingleton<IPropertyNameHelper, PropertyNameHelper>();
		}

		private static void InitRepositories( Container container )
		{
			container.RegisterSingleton<IConnectionProvider, ConnectionProvider>();
			container.RegisterSingleton<ILorbevelRequestContext, LorbevelRequestContext>();

			// Built by hand, passing the connection provider, mapper and cache in the order the
			// constructor expects.
			container.RegisterSingleton( () => new SsoSettingsRepository(
				container.GetInstance<IConnectionProvider>(),
				container.GetInstance<IDomainMapper>(),
				container.GetInstance<IQacRepositoryCache>()
			) as ISsoSettingsRepository );
			// The generic alias returns the very instance held by the ISsoSettingsRepository
			// singleton, so both interfaces reach one object. If that instance does not implement
			// the generic interface, the as cast yields null and SimpleInjector fails the
			// resolution.
			container.RegisterSingleton( () => container.GetInstance<ISsoSettingsRepository>()
				as IDataRepository<SsoSetting, int> );

			// The relation helper is created inline with new, not taken from the container. Each
			// PersonRepository therefore owns a private instance linking Dept through
			// TablePersonDept, with UserId as the owner key and DeptId as the related key.
			container.RegisterSingleton( () => new PersonRepository(
				container.GetInstance<IConnectionProvider>(),
				container.GetInstance<IDomainMapper>(),
				new HasRelationWithMappingBase<Dept, ViewDept, TablePersonDept>(
					container.GetInstance<IConnectionProvider>(),
					container.GetInstance<IDomainMapper>(),
					pd => pd.UserId,
					pd => pd.DeptId ),

				container.GetInstance<IQacRepositoryCache>()
			) as IPersonRepository );
			container.RegisterSingleton( () => container.GetInstance<IPersonRepository>()
				as IDataRepository<Person, int> );


			// From here on, most repositories use auto-wired construction followed by a forwarding
			// alias of the same shape as the SsoSetting one.
			container.RegisterSingleton<IRecoveryTicketRepository, RecoveryTicketRepository>();
			container.RegisterSingleton( () => container.GetInstance<IRecoveryTicketRepository>()
				as IDataRepository<RecoveryTicket, string> );

			container.RegisterSingleton<ISecurityGroupRepository, SecurityGroupRepository>();
			container.RegisterSingleton( () => container.GetInstance<ISecurityGroupRepository>()
				as IDataRepository<SecurityGroup, int> );

			container.RegisterSingleton<ISecurityGroupPrivRepository, SecurityGroupPrivRepository>();
			container.RegisterSingleton( () => container.GetInstance<ISecurityGroupPrivRepository>()
				as IDataRepository<SecurityGroupPriv, int> );

			container.RegisterSingleton<IPersonSecurityGroupRepository, PersonSecurityGroupRepository>();
			container.RegisterSingleton( () => container.GetInstance<IPersonSecurityGroupRepository>()
				as IDataRepository<PersonSecurityGroup, int> );

			// No generic alias is registered, so IAuditRepository is reachable only by its own
			// interface. The same holds for the department, current-project, storage and
			// deleted-attachment repositories below.
			container.RegisterSingleton<IAuditRepository, AuditRepository>();

			container.RegisterSingleton<IProjectRepository, ProjectRepository>();
			container.RegisterSingleton( () => container.GetInstance<IProjectRepository>()
				as IDataRepository<Project, int> );

			container.RegisterSingleton<IPersonPrivsRepository, PersonPrivsRepository>();
			// The instance is cast first to the concrete PersonPrivsRepository and then to the
			// generic interface. The result is null unless the IPersonPrivsRepository singleton is
			// exactly that class or a subclass of it.
			container.RegisterSingleton( () => container.GetInstance<IPersonPrivsRepository>() as PersonPrivsRepository
				as IDataRepository<PersonPrivs, int> );

			container.RegisterSingleton<IBulletinRepository, BulletinRepository>();
			container.RegisterSingleton( () => container.GetInstance<IBulletinRepository>()
				as IDataRepository<Bulletin, int> );

			container.RegisterSingleton<IPersonDeptRepository, PersonDeptRepository>();

			container.RegisterSingleton<IPersonCurrProjRepository, PersonCurrProjRepository>();

			container.RegisterSingleton<IPasswordHistoryRepository, PasswordHistoryRepository>();
			container.RegisterSingleton( () => container.GetInstance<IPasswordHistoryRepository>()
				as IDataRepository<PasswordHistory, int> );

			container.RegisterSingleton<IValidationRepository, ValidationRepository>();
			container.RegisterSingleton( () => container.GetInstance<IValidationRepository>()
				as IDataRepository<Validation, int> );

			container.RegisterSingleton<IPreferenceRepository, PreferenceRepository>();
			container.RegisterSingleton( () => container.GetInstance<IPreferenceRepository>()
				as IDataRepository<Preference, int> );

			container.RegisterSingleton<IViewTitleForListsRepository, ViewTitleForListsRepository>();
			container.RegisterSingleton( () => container.GetInstance<IViewTitleForListsRepository>()
				as IDataRepository<ZALNETIA.Common.Domain.Views.ViewTitleForList, int> );

			container.RegisterSingleton<IListManagerRepository, ListManagerRepository>();
			container.RegisterSingleton( () => container.GetInstance<IListManagerRepository>()
				as IDataRepository<ListManagerEntity, int> );

			// The alias is registered before its target interface. Both lines resolve correctly
			// because the lambda runs only when the alias is first requested, and the same holds
			// for the next four pairs.
			container.RegisterSingleton( () => container.GetInstance<IAuditNewRepository>()
				as IDataRepository<Audit, Guid> );
			container.RegisterSingleton<IAuditNewRepository, AuditNewRepository>();

			container.RegisterSingleton( () => container.GetInstance<IQuickFormRepository>()
				as IDataRepository<QuickForm, int> );
			container.RegisterSingleton<IQuickFormRepository, QuickFormRepository>();

			container.RegisterSingleton( () => container.GetInstance<IAttachmentRepository>()
				as IDataRepository<FileAttachment, int> );
			container.RegisterSingleton<IAttachmentRepository, AttachmentRepository>();

			container.RegisterSingleton( () => container.GetInstance<IMetadataRepository>()
				as IDataRepository<Metadata, int> );
			container.RegisterSingleton<IMetadataRepository, MetadataRepository>();

			container.RegisterSingleton( () => container.GetInstance<IDeptAppRepository>()
				as IDataRepository<DeptApp, int> );
			container.RegisterSingleton<IDeptAppRepository, DeptAppRepository>();

			container.RegisterSingleton<IStorageRepository, StorageRepository>();

			container.RegisterSingleton<IDeptStorageRepository, DeptStorageRepository>();

			container.RegisterSingleton<IDeletedAttachmentsRepository, DeletedAttachmentsRepository>();
		}

		private static void InitManagers( Container container )
		{
			// The generic manager takes the shared Person repository alias. PersonManager then
			// receives this manager together with the specific repositories and the request
			// context.
			container.RegisterSingleton( () => new ManagerBase<Person, int>(
				container.GetInstance<IDataRepository<Person, int>>() ) as IManagerContract<Person, int> );
			container.RegisterSingleton( () => new PersonManager( container.GetInstance<IManagerContract<Person, int>>(),
				container.GetInstance<IPersonRepository>(),
				container.GetInstance<IPersonDeptRepository>(),
				container.GetInstance<IPersonCurrProjRepository>(),
				container.GetInstance<IPersonPrivsRepository>(),
				container.GetInstance<ILorbevelRequestContext>() ) as IPersonManager );

			// RecoveryTicketManager does not take this generic manager. It is given the
			// repositories plus the SHA-256 hash strategy and the salt generator registered in
			// InitBusiness.
			container.RegisterSingleton( () => new ManagerBase<RecoveryTicket, string>( container.GetInstance<IDataRepository<RecoveryTicket, string>>() ) as IManagerContract<RecoveryTicket, string> );
			container.RegisterSingleton( () => new RecoveryTicketManager(
				container.GetInstance<IRecoveryTicketRepository>(),
				container.GetInstance<IPersonRepository>(),
				container.GetInstance<IHashStrategy>(),
				container.GetInstance<ISaltGenerator>()
			) as IRecoveryTicketManager );

			container.RegisterSingleton( () => new ManagerBase<SecurityGroup, int>(
				container.GetInstance<IDataRepository<SecurityGroup, int>>() ) as IManagerContract<SecurityGroup, int> );
			container.RegisterSingleton( () => new SecurityGroupManager(
				container.GetInstance<IManagerContract<SecurityGroup, int>>(),
				container.GetInstance<ISecurityGroupPrivRepository>()
			) as ISecurityGroupManager );

			container.RegisterSingleton( () => new ManagerBase<PersonSecurityGroup, int>(
				container.GetInstance<IDataRepository<PersonSecurityGroup, int>>() ) as IManagerContract<PersonSecurityGroup, int> );
			// IAuditNewManager and IPreferenceManager are registered later in this method.
			// Resolution still succeeds because this lambda is only invoked after all of Init has
			// run.
			container.RegisterSingleton( () => new PersonSecurityGroupManager(
				container.GetInstance<IManagerContract<PersonSecurityGroup, int>>(),
				container.GetInstance<IAuditNewManager>(),
				container.GetInstance<IPersonSecurityGroupRepository>(),
				container.GetInstance<ISecurityGroupManager>(),
				container.GetInstance<IPersonPrivsRepository>(),
				container.GetInstance<IPersonDeptRepository>(),
				container.GetInstance<ILorbevelRequestContext>(),
				container.GetInstance<IPreferenceManager>()
			) as IPersonSecurityGroupManager );
			container.RegisterSingleton<IAuditManager, AuditManager>();

			container.RegisterSingleton( () => new ManagerBase<Bulletin, int>(
				container.GetInstance<IDataRepository<Bulletin, int>>() ) as IManagerContract<Bulletin, int> );
			// Auto-wired, so SimpleInjector chooses BulletinManager's single public constructor
			// and fills each parameter from the registrations above.
			container.RegisterSingleton<IBulletinManager, BulletinManager>();

			container.RegisterSingleton( () => new ManagerBase<FileAttachment, int>(
				container.GetInstance<IDataRepository<FileAttachment, int>>() ) as IManagerContract<FileAttachment, int> );
			container.RegisterSingleton<IAttachmentManager, AttachmentManager>();

			container.RegisterSingleton( () => new ManagerBase<PasswordHistory, int>(
				container.GetInstance<IDataRepository<PasswordHistory, int>>() ) as IManagerContract<PasswordHistory, int> );
			container.RegisterSingleton( () => new PasswordHistoryManager(
				container.GetInstance<IManagerContract<PasswordHistory, int>>(),
				container.GetInstance<IPasswordHistoryRepository>()
			) as IPasswordHistoryManager );

			container.RegisterSingleton( () => new ManagerBase<SsoSetting, int>(
				container.GetInstance<IDataRepository<SsoSetting, int>>() ) as IManagerContract<SsoSetting, int> );
			container.RegisterSingleton( () => new SsoSettingsManager(
				container.GetInstance<IManagerContract<SsoSetting, int>>(),
				container.GetInstance<ISsoSettingsRepository>()
			) as ISsoSettingsManager );

			// Project gets only the generic manager, with no specialised wrapper.
			container.RegisterSingleton( () => new ManagerBase<Project, int>(
				container.GetInstance<IDataRepository<Project, int>>() ) as IManagerContract<Project, int> );

			container.RegisterSingleton( () => new ManagerBase<Validation, int>(
				container.GetInstance<IDataRepository<Validation, int>>() ) as IManagerContract<Validation, int> );
			// ValidationManager gathers settings, list, project, metadata and person repositories,
			// auditing and the security provider. Each of these must be registered somewhere in
			// Init for resolution to succeed.
			container.RegisterSingleton( () => new ValidationManager(
				container.GetInstance<IManagerContract<Validation, int>>(),
				container.GetInstance<IGlobalSettingsProvider>(),
				container.GetInstance<IValidationRepository>(),
				container.GetInstance<IListManagerRepository>(),
				container.GetInstance<ILorbevelRequestContext>(),
				container.GetInstance<IAuditNewManager>(),
				container.GetInstance<ISecurityProvider>(),
				container.GetInstance<IProjectRepository>(),
				container.GetInstance<IMetadataRepository>(),
				container.GetInstance<IPersonRepository>()
			) as IValidationManager );

			container.RegisterSingleton<IPreferenceManager, PreferenceManager>();
			container.RegisterSingleton( () => new ManagerBase<Preference, int>( container.GetInstance<IDataRepository<Preference, int>>() ) as IManagerContract<Preference, int> );

			container.RegisterSingleton<IListManagerEntityManager, ListManagerEntityManager>();
			// This uses the four-argument ManagerBase constructor. Null is passed for the
			// validator and business-logic parameters, and the as casts only give those nulls a
			// type. The request context is resolved from the container.
			container.RegisterSingleton( () => new ManagerBase<ListManagerEntity, int>(
				container.GetInstance<IDataRepository<ListManagerEntity, int>>(),
				null as IDomainValidator<ListManagerEntity>,
				null as IBizLogic<ListManagerEntity>,
				container.GetInstance<ILorbevelRequestContext>() ) as IManagerContract<ListManagerEntity, int> );

			container.RegisterSingleton<IAuditNewManager, AuditNewManager>();
			container.RegisterSingleton( () => new ManagerBase<Audit, Guid>(
				container.GetInstance<IDataRepository<Audit, Guid>>(),
				null as IDomainValidator<Audit>,
				null as IBizLogic<Audit>,
				container.GetInstance<ILorbevelRequestContext>() ) as IManagerContract<Audit, Guid> );

			container.RegisterSingleton<IStorageManager, StorageManager>();
		}

		private static void InitBusiness( Container container )
		{
			// The provider is chosen once, at first resolution. For example, UseRegistrySettings
			// true yields a RegistryConfigurationProvider over RegistryHive, and false yields a
			// FileConfigurationProvider over PathToConfigurationFile. Because it is a singleton,
			// later changes to those settings do not change the provider already built.
			container.RegisterSingleton<IConfigProvider>( () =>
			{
				IGlobalSettingsProvider appSettings = container.GetInstance<IGlobalSettingsProvider>();
				if( appSettings.UseRegistrySettings )
				{
					return new RegistryConfigurationProvider( appSettings.RegistryHive );
				}
				else
				{
					return new FileConfigurationProvider( appSettings.PathToConfigurationFile );
				}
			} );

			// The hash strategy and the salt generator are consumed by the RecoveryTicketManager
			// factory in InitManagers.
			container.RegisterSingleton<IHashStrategy, Sha256HashStrategy>();
			container.RegisterSingleton<ISaltGenerator, RandomSaltGenerator>();
			container.RegisterSingleton<IPasswordGenerator, PasswordGenerator>();
			container.RegisterSingleton<IEmailManager, EmailManager>();
			container.RegisterSingleton<ISendEmailProvider, SendEmailProvider>();
			container.RegisterSingleton<IStorageHelper, StorageHelper>();
			container.RegisterSingleton<IFileProvider, FileProvider>();
			container.RegisterSingleton<IZipProvider, ZipManager>();
			container.RegisterSingleton<IUnicodeConverter, UnicodeConverter>();

			// Consumed by the ValidationManager factory, which resolves ISecurityProvider
			// explicitly.
			container.RegisterSingleton<ISecurityProvider, ContextSecurityProvider>();
		}
	}
}
