/*
 * Registers the application's services with a SimpleInjector container through three entry points:
 * Common for the request context, cache and logging, Config for the configuration provider, and
 * Business for the domain services. A static options object is set up once in the static
 * constructor. It picks the lifestyles for some registrations and which configuration provider
 * Config wires up. Each method reads the options as it runs, so they must hold their final values
 * before these methods are called. The settings-provider variants in Config resolve
 * IGlobalSettingsProvider from the same container, so that service must be registered before those
 * providers are built.
 */
using System;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Business.Email;
using ZALNETIA.Core.Business.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Business.Comparers;
using ZALNETIA.Core.Contracts.Business.Email;
using ZALNETIA.Core.Contracts.Business.Validators;
using SimpleInjector;
using ServiceStack.CacheAccess;
using ServiceStack.CacheAccess.Providers;
using ZALNETIA.Caching;
using ZALNETIA.Core.Business.Storage;
using ZALNETIA.Core.Business.legacy;
using ZALNETIA.Core.Contracts.Business.legacy;
using ZALNETIA.Core.Business.Notifications;
using ZALNETIA.Core.Business.Comparers;
using ZALNETIA.Core.Business.Validators;

namespace Bootstrapper.Common
{
	public static partial class Initialize
	{
		/// <summary>
		/// Shared by every method here: Common and Business read their lifestyles from it when they
		/// register, and Config reads ConfigType and ConfigUsesSettingsProvider.
		/// </summary>
		public static readonly InitOptions Options;

		/// <summary>
		/// Defaults are registry-based configuration without the settings provider, a singleton
		/// master password provider and encrypt strategy, and a scoped request context.
		/// </summary>
		static Initialize()
		{
			Options = new InitOptions
			{
				ConfigType = ConfigType.Registry,
				ConfigUsesSettingsProvider = false,
				GlobalSettingsProviderLifestyle = Lifestyle.Singleton,
				LorbevelContextLifestyle = Lifestyle.Scoped
			};
		}

		public static void Common(Container container)
		{
			// The lifestyle comes from Options and is scoped by default, giving one request
			// context per scope.
			container.Register<ILorbevelRequestContext, LorbevelRequestContext>(Options.LorbevelContextLifestyle);
			container.RegisterForScope<IQacRepositoryCache, QacRepositoryCacheStub>();
			container.RegisterForScope<ICacheClient, MemoryCacheClient>();
			container.RegisterSingleton<ILogManager, LogManagerStub>();
		}

		public static void Config(Container container)
		{
			// Each case adds two conditional registrations with opposite predicates, so exactly
			// one of them supplies IConfigProvider. The predicates read the flag when
			// SimpleInjector evaluates them, not when this method runs.
			switch (Options.ConfigType)
			{
				case ConfigType.Registry:
					container.RegisterConditional(typeof(IConfigProvider),
						Lifestyle.Singleton.CreateRegistration(() => new RegistryConfigurationProvider(), container),
						p => !Options.ConfigUsesSettingsProvider);
					// The registry hive comes from IGlobalSettingsProvider, which is resolved
					// inside the factory when the singleton is first created.
					container.RegisterConditional(typeof(IConfigProvider),
						Lifestyle.Singleton.CreateRegistration(() => new RegistryConfigurationProvider(container.GetInstance<IGlobalSettingsProvider>().RegistryHive), container),
						p => Options.ConfigUsesSettingsProvider);
					break;
				case ConfigType.File:
					container.RegisterConditional(typeof(IConfigProvider),
						Lifestyle.Singleton.CreateRegistration(() => new FileConfigurationProvider(), container),
						p => !Options.ConfigUsesSettingsProvider);
					// The configuration file path comes from IGlobalSettingsProvider, which is
					// resolved inside the factory when the singleton is first created.
					container.RegisterConditional(typeof(IConfigProvider),
						Lifestyle.Singleton.CreateRegistration(() => new FileConfigurationProvider(container.GetInstance<IGlobalSettingsProvider>().PathToConfigurationFile), container),
						p => Options.ConfigUsesSettingsProvider);
					break;
				default:
					// Any other ConfigType value stops here with an exception, so no
					// IConfigProvider is registered.
					throw new ArgumentOutOfRangeException("ConfigType", Options.ConfigType, null);
			}
		}

		public static void Business(Container container)
		{
			container.RegisterForScope<IStorageHelper, StorageHelper>();
			container.RegisterForScope<ISecurityProvider, ContextSecurityProvider>();
			container.RegisterSingleton<IItemChangedSendQueueRunner, ItemChangedSendQueueRunner>();
			container.RegisterSingleton<IZipProvider, ZipManager>();
			container.RegisterSingleton<IHashStrategy, Sha256HashStrategy>();
			container.RegisterSingleton<ISaltGenerator, RandomSaltGenerator>();
			container.RegisterSingleton<IActiveDirectoryAuthProvider, ActiveDirectoryAuthProvider>();

			// A factory delegate is used so that each ExpressionParser is built with its own new
			// Lexer.
			container.RegisterForScope<IExpressionParser>(() => new ExpressionParser(new Lexer()));

			container.RegisterForScope<IPagingParamsFactory, PagingParamsFactory>();
			container.RegisterForScope<ISortingParamsFactory, ZALNETIA.Core.Business.SortingParamsFactory>();
			container.RegisterForScope<IFieldsParamsFactory, FieldsParamsFactory>();

			// Each interface gets its own singleton LorbevelCryptoObject instance, so encryption and
			// signing do not share one object.
			container.RegisterSingleton<IEncryptDecryptLibrary>(() => new LorbevelCryptoObject());
			container.RegisterSingleton<ISigningLibrary>(() => new LorbevelCryptoObject());
			// These two registrations follow Options.GlobalSettingsProviderLifestyle, which is
			// singleton by default, rather than a fixed lifestyle.
			container.Register<IMasterPasswordProvider, MasterPasswordProvider>(Options.GlobalSettingsProviderLifestyle);
			container.Register<IEncryptStrategy, LorbevelEncryptStrategy>(Options.GlobalSettingsProviderLifestyle);
			container.RegisterSingleton<IPasswordGenerator, PasswordGenerator>();
			container.RegisterForScope<IGlobalPasswordProvider, GlobalPasswordProvider>();

			container.RegisterForScope<INotificationSendContext, NotificationSendContext>();
			container.RegisterForScope<INotificationSender, NotificationSender>();

			container.RegisterSingleton<IUnicodeConverter, UnicodeConverter>();
			container.RegisterSingleton<IHtmlToPlainTextConverter, HtmlToPlainTextConverter>();
			container.RegisterSingleton<IDateTokenConverter, DateTokenConverter>();
			container.RegisterSingleton<IStringWithNumbersComparer, StringWithNumbersComparer>();

			container.RegisterSingleton<IEmailValidator, EmailValidator>();
			container.RegisterSingleton<IPhoneValidator, PhoneValidator>();

			container.RegisterForScope<ISendEmailProvider, SendEmailProvider>();
			container.RegisterForScope<IEmailManager, EmailManager>();

			container.RegisterForScope<IAddNewUserHelper, AddNewUserHelper>();
			container.RegisterForScope<IBase64ImageHelper, Base64ImageHelper>();
			container.RegisterForScope<ISendEmailHelper, SendEmailHelper>();
			container.RegisterForScope<IDropdownSqlHelper, DropdownSqlHelper>();
		}
	}
}
