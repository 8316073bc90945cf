/*
 * Adds a Notes entity for the caller only after two gates. First, PersonManager.ValidateUser must
 * accept the credentials for "Add", or AuthenticationException is thrown. Second, the trial and
 * license check must pass. Only then is NotesManager.Add timed by a Profiler and its integer
 * result returned.
 */
using zenriVia.Application.DataObjects;
using zenriVia.Application.EntityFactory;
using zenriVia.Application.Exceptions;
using zenriVia.Application.ManagementObjects;
using zenriVia.Application.My.Resources;
using zenriVia.Application.zenriViaProfiler;
using zenriVia.Application.Services.Interfaces;

namespace zenriVia.Application.Services.Implementations
{
    public class NotesService : INotesService 
    {

        #region "Public methods"

        public int Add(AuthenticationData AuthenticationData, Notes Entity)
        {
            //Check valid user
            if (!PersonManager.ValidateUser(AuthenticationData, "Add"))
            {
                throw new AuthenticationException(MessageStrings.InvalidUser);
            }

            //Check trial mode expiration and licensed users exceeded 
            PersonManager.CheckTrialAndLicense(AuthenticationData.AppCode, AuthenticationData.DeptId);

            // Holds NotesManager.Add's return value; the profiler is still finished if that call
            // throws.
            int result;
            Profiler objProfiler = new Profiler("NotesService.Add", AuthenticationData);
            objProfiler.Start();
            try
            {
                result = NotesManager.Add(AuthenticationData, Entity);
            }
            finally
            {
                objProfiler.Finish();
            }
            return result;
        }

        #endregion
    }
}
