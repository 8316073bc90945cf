/*
 * Service for bug records, bound to the authentication data given at construction. Every operation
 * except CreateEntity forwards to a BugManager along with that data. It times the call with a
 * Profiler named after the operation, and Finish runs in finally so the measurement closes even
 * when the manager throws. The factory is created first and shared with the manager, so
 * CreateEntity and the manager build entities through the same factory.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using zenriVia.Application.DataObjects;
using zenriVia.Application.EntityFactory;
using zenriVia.Application.ManagementObjects;
using zenriVia.Application.zenriViaProfiler;
using zenriVia.Application.Services.Interfaces;

namespace zenriVia.Application.Services.Implementations
{
	public class DefectsService : IDefectsService, IHaveAuthenticationData
	{
		private readonly AuthenticationData _authenticationData;
		private readonly BugManager _manager;
		private readonly IEntityFactory<Bug> _factory;

		// Methods

		public AuthenticationData AuthenticationData
		{
			get
			{
				return this._authenticationData;
			}
		}

		public DefectsService(AuthenticationData authData)
		{
			// CreateFactory is virtual and runs before _authenticationData is assigned, so an
			// override must use the authData argument. A derived class's override also runs before
			// that class's own constructor body.
			this._factory = this.CreateFactory(authData);
			this._manager = new BugManager(this._factory);
			this._authenticationData = authData;
		}

		public Bug CreateEntity()
		{
			return this._factory.Create();
		}

		public Bug LoadById(int EntityId)
		{
			Bug bug;
			string name = "DefectsService.Bugs_Load";
			Profiler profiler = new Profiler(name, this._authenticationData);
			profiler.Start();
			try
			{
				bug = this._manager.Load(this._authenticationData, EntityId);
			}
			finally
			{
				profiler.Finish();
			}
			return bug;
		}

		public void Update(Bug Bug, bool SendEmailAlert)
		{
			string name = "DefectsService.Bugs_Update";
			Profiler profiler = new Profiler(name, this._authenticationData);
			profiler.Start();
			try
			{
				this._manager.Update(this._authenticationData, Bug, SendEmailAlert);
			}
			finally
			{
				profiler.Finish();
			}
		}

		public List<string> GetStatuses()
		{
			List<string> statuses;
			string name = "DefectsService.Bugs_GetStatuses";
			Profiler profiler = new Profiler(name, this._authenticationData);
			profiler.Start();
			try
			{
				statuses = this._manager.GetStatuses(this._authenticationData);
			}
			finally
			{
				profiler.Finish();
			}
			return statuses;
		}

		/// <summary>
		/// Returns whatever integer the manager gives for the added bug; SendEmailAlert and
		/// NewNotes are passed through unchanged.
		/// </summary>
		public int Add(Bug Bug, bool SendEmailAlert, string NewNotes)
		{
			int result;
			string name = "DefectsService.Bugs_Add";
			Profiler profiler = new Profiler(name, this._authenticationData);
			profiler.Start();
			try
			{
				result = this._manager.Add(this._authenticationData, Bug, SendEmailAlert, NewNotes);
			}
			finally
			{
				profiler.Finish();
			}
			return result;
		}

		public void Delete(int EntityId)
		{
			string name = "DefectsService.Bugs_Delete";
			Profiler profiler = new Profiler(name, this._authenticationData);
			profiler.Start();
			try
			{
				this._manager.Delete(this._authenticationData, EntityId);
			}
			finally
			{
				profiler.Finish();
			}
		}

		/// <summary>
		/// Condition and Sorting are passed as raw strings, and the nullable PageSize and
		/// PageNumber go to the manager exactly as given.
		/// </summary>
		public CollectionOfEntities<Bug> LoadByCriteria(string Condition, string Sorting, int? PageSize, int? PageNumber)
		{
			CollectionOfEntities<Bug> bugs;
			string name = "DefectsService.Bugs_LoadByCriteria";
			Profiler profiler = new Profiler(name, this._authenticationData);
			profiler.Start();
			try
			{
				bugs = this._manager.LoadByCriteria(this._authenticationData, Condition, Sorting, PageSize, PageNumber);
			}
			finally
			{
				profiler.Finish();
			}
			return bugs;
		}

		public string[] GetCustomFieldNames()
		{
			string[] customFieldNames;
			string name = "DefectsService.GetCustomFieldNames";
			Profiler profiler = new Profiler(name, this._authenticationData);
			profiler.Start();
			try
			{
				customFieldNames = this._manager.GetCustomFieldNames(this._authenticationData);
			}
			finally
			{
				profiler.Finish();
			}
			return customFieldNames;
		}

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Keep means by name for WCF methods and CodeGenerator requirements.")]
		protected virtual IEntityFactory<Bug> CreateFactory(AuthenticationData authData)
		{
			// Passes the entity name "Bugs" with the authentication data; a subclass can override
			// this to supply a different factory.
			return new CustomEntityFactory<Bug>(authData, "Bugs");
		}
	}
}
