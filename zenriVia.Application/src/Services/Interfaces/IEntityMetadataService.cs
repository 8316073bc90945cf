/*
 * Contract returning the Grid list for a named form, given the caller's authentication data.
 */
using System.Collections.Generic;
using zenriVia.Application.DataObjects;

namespace zenriVia.Application.Services.Interfaces
{
    public interface IEntityMetadataService
    {
        List<Grid> GetAll(AuthenticationData authData, string formName);
    }
}
