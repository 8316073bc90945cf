/*
 * Copies application and request values into a session store through a delegate supplied by the
 * caller, so this class never decides how entries are stored. Context values are read when
 * FillSession runs, so call it after the request context is populated.
 */
using ZALNETIA.Common.Contracts;
using System;


namespace ZALNETIA.Common
{
    public class SessionDataHelper : ISessionDataHelper
    {
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public SessionDataHelper(IGlobalSettingsProvider globalSettingsProvider, ILorbevelRequestContext lorbevelRequestContext)
        {
            _globalSettingsProvider = globalSettingsProvider;
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        /// <summary>
        /// Adds ten entries per call; AppCode is written under both AppCode and ProductName, and
        /// the entity code name under EntityCode, NotesEntityCode and FormName.
        /// </summary>
        public void FillSession(Constants.EntityCode entityCode, Action<string, object> addEntryDelegate)
        {
            addEntryDelegate("AppCode", _globalSettingsProvider.AppCode);
            addEntryDelegate("DeptId", _lorbevelRequestContext.DeptId);
            addEntryDelegate("ProjId", _lorbevelRequestContext.ProjId);
            addEntryDelegate("UserId", _lorbevelRequestContext.UserId);
            // The admin flag is stored as the string "Y" or "N", not as a bool.
            addEntryDelegate("IsSecurityAdmin", _lorbevelRequestContext.IsSecurityAdmin ? "Y" : "N");
            addEntryDelegate("ProductName", _globalSettingsProvider.AppCode);
            addEntryDelegate("Email", _lorbevelRequestContext.UserEmail);
            addEntryDelegate("EntityCode", entityCode.ToString());
            addEntryDelegate("NotesEntityCode", entityCode.ToString());
            addEntryDelegate("FormName", entityCode.ToString());
        }

    }
}
