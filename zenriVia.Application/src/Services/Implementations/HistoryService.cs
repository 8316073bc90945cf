/*
 * Records and reads Audit entries, with the caller's AuthenticationData passed in on every call
 * instead of being stored. Both methods first require PersonManager.ValidateUser to accept the
 * caller, and throw AuthenticationException otherwise. They then run the trial and license check
 * for the caller's AppCode and DeptId. Only after that do they time the AuditManager call with a
 * Profiler.
 */
using System.Collections.Generic;
using zenriVia.Application.DataObjects;
using zenriVia.Application.EntityFactory;
using zenriVia.Application.Exceptions;
using zenriVia.Application.ManagementObjects;
using zenriVia.Application.My.Resources;
using zenriVia.Application.zenriViaProfiler;
using zenriVia.Application.Services.Interfaces;

namespace zenriVia.Application.Services.Implementations
{
    public class HistoryService : IHistoryService
    {
        #region "Public methods"

        public void Add(AuthenticationData AuthenticationData, Audit Entity)
        {
            //Check valid user
            if (!PersonManager.ValidateUser(AuthenticationData, "Add"))
            {
                throw new AuthenticationException(MessageStrings.InvalidUser);
            }

            //Check trial mode expiration and licensed users exceeded 
            PersonManager.CheckTrialAndLicense(AuthenticationData.AppCode, AuthenticationData.DeptId);


            // The profiler starts only after both checks pass, so a rejected call throws without
            // ever being timed.
            Profiler objProfiler = new Profiler("HistoryService.Add", AuthenticationData);
            objProfiler.Start();
            try
            {
                AuditManager.Add(AuthenticationData, Entity);
            }
            finally
            {
                objProfiler.Finish();
            }
        }

        /// <summary>
        /// The defaults ask AuditManager for all fields ("*") with no entity code and no ordering.
        /// </summary>
        public List<Audit> LoadByCriteria(AuthenticationData AuthenticationData, string EntityCode = "", string Fields = "*", string Id = "", string OrderBy = "")
        {
            //Check valid user
            if (!PersonManager.ValidateUser(AuthenticationData, "Add"))
            {
                throw new AuthenticationException(MessageStrings.InvalidUser);
            }

            //Check trial mode expiration and licensed users exceeded 
            PersonManager.CheckTrialAndLicense(AuthenticationData.AppCode, AuthenticationData.DeptId);

            List<Audit> result;
            Profiler objProfiler = new Profiler("HistoryService.Add", AuthenticationData);
            objProfiler.Start();
            try
            {
                int fkId;
                // TryParse leaves fkId at 0 when Id is empty or not a whole number. So the default
                // Id of "" yields the condition "FKId = 0", and Id "42" yields "FKId = 42". Only
                // the parsed integer's text enters the condition string.
                int.TryParse(Id, out fkId);
                result = AuditManager.Load(AuthenticationData, EntityCode, Fields, "FKId = " + fkId.ToString(), OrderBy);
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
