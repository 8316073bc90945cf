// Stands in for Funq as shipped inside ServiceStack v3 (not served): namespace Funq, written from the callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ServiceStack.Configuration;
using ServiceStack.ServiceHost;

namespace Funq
{
	/// <summary>How long a resolved instance is kept.</summary>
	public enum ReuseScope
	{
		/// <summary>One instance for the container and its children.</summary>
		Hierarchy,
		/// <summary>One instance per container.</summary>
		Container,
		/// <summary>One instance per HTTP request (HostContext items); outside a request, per thread.</summary>
		Request,
		/// <summary>A new instance at every resolve.</summary>
		None,
		Default = Container,
	}

	/// <summary>Fluent end of a registration: sets its reuse scope.</summary>
	public interface IReusedOwned
	{
	}

	/// <summary>Fluent part of a registration.</summary>
	public interface IReuse
	{
		IReusedOwned ReusedWithin(ReuseScope scope);
	}

	/// <summary>Registration of one service (type + optional name).</summary>
	public interface IRegistration : IReuse, IReusedOwned
	{
	}

	/// <summary>Registration of a service of type TService.</summary>
	public interface IRegistration<TService> : IRegistration
	{
	}

	/// <summary>
	/// A small IoC container: factories per (service type, name), reuse scopes, constructor
	/// autowiring (the constructor with most parameters; each parameter and each public settable
	/// property of a resolvable type is resolved from the container), and an Adapter that answers
	/// what is not registered here.
	/// </summary>
	public class Container : IResolver, IDisposable
	{
		private readonly Dictionary<string, ServiceEntry> entries = new Dictionary<string, ServiceEntry>();
		private readonly Container parent;
		private readonly object sync = new object();
		private readonly List<IDisposable> disposables = new List<IDisposable>();
		private static int nextId;
		private readonly int id = System.Threading.Interlocked.Increment(ref nextId);

		[ThreadStatic]
		private static Dictionary<string, object> threadRequestItems;

		public Container()
		{
			DefaultReuse = ReuseScope.Hierarchy;
		}

		private Container(Container parent)
			: this()
		{
			this.parent = parent;
			Adapter = parent.Adapter;
			DefaultReuse = parent.DefaultReuse;
		}

		/// <summary>Answers resolves of services that are not registered in this container.</summary>
		public IContainerAdapter Adapter { get; set; }

		/// <summary>Scope of registrations that do not call ReusedWithin.</summary>
		public ReuseScope DefaultReuse { get; set; }

		public Container CreateChildContainer()
		{
			return new Container(this);
		}

		// ---------- registration ----------

		public IRegistration<TService> Register<TService>(Func<Container, TService> factory)
		{
			return Register(null, factory);
		}

		public IRegistration<TService> Register<TService>(string name, Func<Container, TService> factory)
		{
			if (factory == null)
				throw new ArgumentNullException("factory");
			return (IRegistration<TService>)AddEntry(new ServiceEntry<TService>(this, typeof(TService), name, c => factory(c)));
		}

		/// <summary>Registers an existing instance (always reused).</summary>
		public void Register<TService>(TService instance)
		{
			Register(null, instance);
		}

		public void Register<TService>(string name, TService instance)
		{
			var entry = new ServiceEntry<TService>(this, typeof(TService), name, c => instance) { Reuse = ReuseScope.Hierarchy };
			entry.SetInstance(instance);
			AddEntry(entry);
		}

		/// <summary>Registers T built by autowiring.</summary>
		public IRegistration<T> RegisterAutoWired<T>()
		{
			var factory = AutoWireFactory(typeof(T));
			return (IRegistration<T>)AddEntry(new ServiceEntry<T>(this, typeof(T), null, c => factory(c)));
		}

		/// <summary>Registers TService answered by an autowired T.</summary>
		public IRegistration<TService> RegisterAutoWiredAs<T, TService>()
			where T : TService
		{
			var factory = AutoWireFactory(typeof(T));
			return (IRegistration<TService>)AddEntry(new ServiceEntry<TService>(this, typeof(TService), null, c => factory(c)));
		}

		/// <summary>Registers serviceType answered by an autowired asType, with the scope given.</summary>
		public void RegisterAutoWiredType(Type serviceType, Type asType, ReuseScope scope = ReuseScope.None)
		{
			if (!asType.IsAssignableFrom(serviceType))
				throw new ArgumentException(serviceType + " is not a " + asType);
			var factory = AutoWireFactory(serviceType);
			var entry = (ServiceEntry)Activator.CreateInstance(typeof(ServiceEntry<>).MakeGenericType(asType), this, asType, null, factory);
			entry.Reuse = scope;
			AddEntry(entry);
		}

		/// <summary>Registers the type answered by itself, autowired, with the scope given.</summary>
		public void RegisterAutoWiredType(Type serviceType, ReuseScope scope = ReuseScope.None)
		{
			RegisterAutoWiredType(serviceType, serviceType, scope);
		}

		public void RegisterAutoWiredTypes(IEnumerable<Type> serviceTypes, ReuseScope scope = ReuseScope.None)
		{
			foreach (var type in serviceTypes)
			{
				if (!Exists(type))
					RegisterAutoWiredType(type, scope);
			}
		}

		private ServiceEntry AddEntry(ServiceEntry entry)
		{
			entry.Reuse = entry.ReuseSet ? entry.Reuse : DefaultReuse;
			lock (sync)
				entries[Key(entry.ServiceType, entry.Name)] = entry;
			return entry;
		}

		private static string Key(Type type, string name)
		{
			return type.AssemblyQualifiedName + "|" + (name ?? string.Empty);
		}

		public bool Exists<TService>()
		{
			return Exists(typeof(TService));
		}

		public bool Exists(Type serviceType)
		{
			return FindEntry(serviceType, null) != null;
		}

		private ServiceEntry FindEntry(Type type, string name)
		{
			for (var container = this; container != null; container = container.parent)
			{
				ServiceEntry entry;
				lock (container.sync)
				{
					if (container.entries.TryGetValue(Key(type, name), out entry))
						return entry;
				}
			}
			return null;
		}

		// ---------- resolving ----------

		/// <summary>The registered service; throws ResolutionException when neither this container nor the Adapter has it.</summary>
		public TService Resolve<TService>()
		{
			var entry = FindEntry(typeof(TService), null);
			if (entry != null)
				return (TService)entry.GetInstance(this);
			if (Adapter != null)
				return Adapter.Resolve<TService>();
			throw new ResolutionException(typeof(TService));
		}

		public TService ResolveNamed<TService>(string name)
		{
			var entry = FindEntry(typeof(TService), name);
			if (entry == null)
				throw new ResolutionException(typeof(TService), name);
			return (TService)entry.GetInstance(this);
		}

		/// <summary>The registered service, else the Adapter's answer, else default(T).</summary>
		public TService TryResolve<TService>()
		{
			var entry = FindEntry(typeof(TService), null);
			if (entry != null)
				return (TService)entry.GetInstance(this);
			if (Adapter != null)
				return Adapter.TryResolve<TService>();
			return default(TService);
		}

		public TService TryResolveNamed<TService>(string name)
		{
			var entry = FindEntry(typeof(TService), name);
			return entry == null ? default(TService) : (TService)entry.GetInstance(this);
		}

		private static readonly MethodInfo TryResolveMethod = typeof(Container).GetMethod("TryResolve", Type.EmptyTypes);

		/// <summary>Untyped TryResolve (registered here, else through the Adapter); null when nothing answers.</summary>
		public object TryResolve(Type type)
		{
			var entry = FindEntry(type, null);
			if (entry != null)
				return entry.GetInstance(this);
			if (Adapter == null)
				return null;
			try
			{
				return TryResolveMethod.MakeGenericMethod(type).Invoke(this, null);
			}
			catch (TargetInvocationException ex)
			{
				throw ex.InnerException ?? ex;
			}
		}

		// ---------- autowiring ----------

		/// <summary>Builds instances of the type: constructor with the most parameters, then public settable properties.</summary>
		public Func<Container, object> AutoWireFactory(Type type)
		{
			if (type.IsAbstract || type.IsInterface)
				throw new ArgumentException("Cannot autowire the abstract type " + type);
			var ctor = type.GetConstructors().OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
			if (ctor == null)
				throw new ArgumentException("No public constructor on " + type);
			var parameters = ctor.GetParameters();
			var properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.Where(p => p.CanWrite && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0 && IsInjectable(p.PropertyType))
				.ToArray();

			return c =>
			{
				var args = new object[parameters.Length];
				for (var i = 0; i < parameters.Length; i++)
				{
					var value = c.TryResolve(parameters[i].ParameterType);
					if (value == null && parameters[i].HasDefaultValue)
						value = parameters[i].DefaultValue;
					args[i] = value;
				}
				var instance = ctor.Invoke(args);
				foreach (var property in properties)
				{
					if (property.GetValue(instance, null) != null)
						continue;
					var value = c.FindEntry(property.PropertyType, null) != null || property.PropertyType.IsInterface ? c.TryResolve(property.PropertyType) : null;
					if (value != null)
						property.SetValue(instance, value, null);
				}
				return instance;
			};
		}

		/// <summary>Sets the public settable properties of the instance whose types are registered here, or are interfaces
		/// that the adapter's container answers.</summary>
		public void AutoWire(object instance)
		{
			if (instance == null)
				return;
			foreach (var property in instance.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (!property.CanWrite || property.GetSetMethod() == null || property.GetIndexParameters().Length > 0 || !IsInjectable(property.PropertyType))
					continue;
				if (FindEntry(property.PropertyType, null) == null && !property.PropertyType.IsInterface)
					continue;
				if (property.GetValue(instance, null) != null)
					continue;
				var value = TryResolve(property.PropertyType);
				if (value != null)
					property.SetValue(instance, value, null);
			}
		}

		private static bool IsInjectable(Type type)
		{
			return !type.IsValueType && type != typeof(string) && !type.IsArray && !typeof(Delegate).IsAssignableFrom(type);
		}

		// ---------- request scope ----------

		/// <summary>Items of the current request (HostContext), or of the thread outside one.</summary>
		private static IDictionary<string, object> RequestItems
		{
			get
			{
				var items = HostContext.Instance.Items;
				if (items != null)
					return items;
				return threadRequestItems ?? (threadRequestItems = new Dictionary<string, object>());
			}
		}

		public void Dispose()
		{
			List<IDisposable> toDispose;
			lock (sync)
			{
				toDispose = disposables.ToList();
				disposables.Clear();
			}
			foreach (var disposable in toDispose)
			{
				try
				{
					disposable.Dispose();
				}
				catch (Exception)
				{
				}
			}
		}

		// ---------- entries ----------

		private abstract class ServiceEntry : IRegistration
		{
			private ReuseScope reuse;
			private object instance;
			private bool hasInstance;
			private readonly object instanceSync = new object();

			protected ServiceEntry(Container owner, Type serviceType, string name, Func<Container, object> factory)
			{
				Owner = owner;
				ServiceType = serviceType;
				Name = name;
				Factory = factory;
			}

			public Container Owner { get; private set; }
			public Type ServiceType { get; private set; }
			public string Name { get; private set; }
			public Func<Container, object> Factory { get; private set; }
			public bool ReuseSet { get; private set; }

			public ReuseScope Reuse
			{
				get { return reuse; }
				set
				{
					reuse = value;
					ReuseSet = true;
				}
			}

			public IReusedOwned ReusedWithin(ReuseScope scope)
			{
				Reuse = scope;
				return this;
			}

			public void SetInstance(object value)
			{
				instance = value;
				hasInstance = true;
			}

			public object GetInstance(Container resolver)
			{
				switch (reuse == ReuseScope.Default ? ReuseScope.Container : reuse)
				{
					case ReuseScope.None:
						return Factory(resolver);

					case ReuseScope.Request:
					{
						var items = RequestItems;
						var key = "__funq:" + Owner.id + ":" + Key(ServiceType, Name);
						object value;
						lock (items)
						{
							if (items.TryGetValue(key, out value))
								return value;
						}
						value = Factory(resolver);
						lock (items)
							items[key] = value;
						return value;
					}

					default:
						// Hierarchy and Container: one instance per registration (registrations live in the container that made them).
						if (hasInstance)
							return instance;
						lock (instanceSync)
						{
							if (!hasInstance)
							{
								instance = Factory(resolver);
								hasInstance = true;
								var disposable = instance as IDisposable;
								if (disposable != null && !ReferenceEquals(disposable, Owner))
								{
									lock (Owner.sync)
										Owner.disposables.Add(disposable);
								}
							}
							return instance;
						}
				}
			}
		}

		private class ServiceEntry<TService> : ServiceEntry, IRegistration<TService>
		{
			public ServiceEntry(Container owner, Type serviceType, string name, Func<Container, object> factory)
				: base(owner, serviceType, name, factory)
			{
			}
		}
	}

	/// <summary>No registration (and no adapter answer) exists for the service.</summary>
	public class ResolutionException : Exception
	{
		public ResolutionException(Type missingServiceType)
			: base("Required dependency of type " + missingServiceType.FullName + " could not be resolved.")
		{
		}

		public ResolutionException(Type missingServiceType, string missingServiceName)
			: base("Required dependency of type " + missingServiceType.FullName + " named '" + missingServiceName + "' could not be resolved.")
		{
		}
	}
}
