/*
 * Returns the grid definitions for a form by passing the caller's authentication data and form
 * name to a GridManager created once per service instance.
 */
using System.Collections.Generic;
using zenriVia.Application.DataObjects;
using zenriVia.Application.ManagementObjects;
using zenriVia.Application.Services.Interfaces;

namespace zenriVia.Application.Services.Implementations
{
	public class EntityMetadataService : IEntityMetadataService
	{
		private readonly GridManager _gridManager;

		// Methods
		public EntityMetadataService()
		{
			this._gridManager = new GridManager();
		}

		public List<Grid> GetAll(AuthenticationData authData, string formName)
		{
			return _gridManager.GetAll(authData, formName);
		}
	}
}
