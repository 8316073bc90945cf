/*
 * Reads and updates the caller's own preferences. These are test-runner and editor flags, stored
 * per user and department through the preference manager, plus date format and time zone. Get
 * reads date format and time zone from the request context. Post writes them to the preference
 * store and the person record, then copies them into the QacAuthSession's request context when one
 * is present.
 */
using ralbeRio.Service.Contracts;
using ZALNETIA.Common.Auth;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ServiceStack.ServiceInterface.Auth;
using ralbeRio.Service.Entity;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.PersonalPreference;
using ServiceStack.ServiceInterface;

namespace ralbeRio.Service.UI
{
    public class PersonalPreferenceService : SecureRequestServiceBase
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IPreferenceManager _preferenceManager;
        private readonly IPersonManager _personManager;
        private readonly IDateTimeFormattedHelper _dateTimeFormattedHelper;

        public PersonalPreferenceService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext, IPreferenceManager preferenceManager, IPersonManager personManager, IDateTimeFormattedHelper dateTimeFormattedHelper)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _requestContext = requestContext;
            _preferenceManager = preferenceManager;
            _personManager = personManager;
            _dateTimeFormattedHelper = dateTimeFormattedHelper;
        }

        /// <summary>
        /// Five flags come from the preference manager, keyed on both user and department. Date
        /// format and time zone come from the request context instead.
        /// </summary>
        public PersonalPreferenceResponse Get(PersonalPreferenceGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;
                
                var autoCreateDefect = _preferenceManager.GetTestRunnerAutoCreateDefect(userId, deptId);
                var completedTestStepsAction = _preferenceManager.GetTestRunnerAskAutoTestSwitch(userId, deptId);
                var pagingConfirmation = _preferenceManager.GetPagingConfirmation(userId, deptId);
                var rememberLastSelection = _preferenceManager.GetRememberLastSelectedLinkedItemEnabled(userId, deptId);
                var testRunnerPagingConfirmation = _preferenceManager.GetTestRunnerPagingConfirmation(userId, deptId);
                // Both values become combobox items whose Value and Caption are the same raw
                // string.
                var userFormat = _requestContext.UserDateFormat;
                var timeZone = _requestContext.UserTimeZoneCode;

                return new PersonalPreferenceResponse
                {
                    AutoCreateDefectOnFail = autoCreateDefect,
                    CompletedTestStepsAction = completedTestStepsAction,
                    EditorPagingConfirmation = pagingConfirmation,
                    RememberLastSelectedLinkedItem = rememberLastSelection,
                    TestRunnerPagingConfirmation = testRunnerPagingConfirmation,
                    DateFormat = new ComboboxItem { Value = userFormat, Caption = userFormat },
                    TimeZone = new ComboboxItem { Value = timeZone, Caption = timeZone }
                };
            });
        }

        /// <summary>
        /// Date format and time zone are handled first because they may also change the session,
        /// which is saved once after both.
        /// </summary>
        public void Post(PersonalPreferencePostRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;
                // Passing false does not force a reload. The as-cast yields null if there is no
                // QacAuthSession, and then the stores are still updated but the session is not.
                var session = Request.GetSession(false) as QacAuthSession;
                // Set by either branch when it edits the session, so SaveSession runs at most once
                // per request.
                var sessionChanged = false;

                // Empty or whitespace-only strings count as not sent, so a blank field cannot
                // clear the stored format.
                if (!string.IsNullOrWhiteSpace(r.DateFormat))
                {
                    // Saved by user id only, unlike the flags below, which also take the
                    // department.
                    _preferenceManager.SaveDateFormat(r.DateFormat, userId);
                    if (session?.RequestContext != null)
                    {
                        // The session gets the helper's GetDateFormat() result, not r.DateFormat
                        // itself.
                        session.RequestContext.UserDateFormat = _dateTimeFormattedHelper.GetDateFormat();
                        sessionChanged = true;
                    }
                }

                if (!string.IsNullOrWhiteSpace(r.TimeZone))
                {
                    var person = _personManager.Get(userId);
                    // Resending the current zone writes nothing and leaves sessionChanged as it
                    // was.
                    if (person.TimeZoneCode != r.TimeZone)
                    {
                        person.TimeZoneCode = r.TimeZone;
                        _personManager.Update(person);
                        if (session?.RequestContext != null)
                        {
                            session.RequestContext.UserTimeZoneCode = r.TimeZone;
                            // The offset is recomputed from the new code so that code and offset
                            // in the session stay in step.
                            session.RequestContext.UserTimeZoneCodeOffset = _dateTimeFormattedHelper.GetTzCodeOffset(r.TimeZone);
                            sessionChanged = true;
                        }
                    }
                }

                // Skipped when nothing changed, which also covers a null session, since no branch
                // sets the flag without one.
                if (sessionChanged)
                {
                    Request.SaveSession(session);
                }

                if (r.AutoCreateDefectOnFail.HasValue)
                {
                    _preferenceManager.SaveTestRunnerAutoCreateDefect(r.AutoCreateDefectOnFail.Value, userId, deptId);
                }

                if (r.CompletedTestStepsAction.HasValue)
                {
                    _preferenceManager.SaveTestRunnerAskAutoTestSwitch(r.CompletedTestStepsAction.Value, userId, deptId);
                    // Turning the prompt off also forces the stored auto-switch to false, while
                    // sending true leaves the auto-switch as it was.
                    if (!r.CompletedTestStepsAction.Value)
                    {
                        _preferenceManager.SaveTestRunnerAutoTestSwitch(false, userId, deptId);
                    }
                }

                if (r.EditorPagingConfirmation.HasValue)
                {
                    _preferenceManager.SavePagingConfirmation(r.EditorPagingConfirmation.Value, userId, deptId);
                }

                if (r.TestRunnerPagingConfirmation.HasValue)
                {
                    _preferenceManager.SaveTestRunnerPagingConfirmation(r.TestRunnerPagingConfirmation.Value, userId, deptId);
                }
                
                if (r.RememberLastSelectedLinkedItem.HasValue)
                {
                    _preferenceManager.SaveRememberLastSelectedLinkedItemEnabled(r.RememberLastSelectedLinkedItem.Value, userId, deptId);
                }
            });
        }
    }
}
