/*
 * Serves TestConfiguration entities for one caller. It uses the same factory-and-manager setup as
 * the other entity services but gates every data call. Each method first asks
 * PersonManager.ValidateUser to accept the stored credentials for an operation name such as
 * "TestConfigurations_Add", and throws AuthenticationException if not. It then runs the trial and
 * license check, and only afterwards starts a Profiler around the manager call. Add, Delete,
 * LoadById and Update call static TestConfigurationManager methods, while LoadByCriteria goes
 * through the factory-bound _manager instance.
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
    public class TestConfigurationService1 : ITestConfigurationService, IHaveAuthenticationData
    {

        #region "Private members"

        /// <summary>
        /// Built on _factory in the constructor. Of the data methods, only LoadByCriteria calls
        /// through this instance.
        /// </summary>
        private readonly TestConfigurationManager _manager;
        private readonly AuthenticationData _authenticationData;
        private readonly IEntityFactory<TestConfiguration> _factory;

        #endregion

        #region "Constructor"

        /// <summary>
        /// The factory is created before the manager that takes it. CreateFactory is virtual and
        /// runs before _authenticationData is assigned, so an override must depend only on its
        /// authData argument.
        /// </summary>
        public TestConfigurationService1(AuthenticationData authData)
        {
            _factory = CreateFactory(authData);
            _manager = new TestConfigurationManager(_factory);
            this._authenticationData = authData;
        }

        #endregion

        #region "Public methods"

        public TestConfiguration CreateEntity()
        {
            // Comes from the factory, which is bound to the caller and the "TestConfigurations"
            // entity code.
            return _factory.Create();
        }

        /// <summary>
        /// Override point for a different factory. The default ties the factory to the caller's
        /// credentials and the "TestConfigurations" entity code.
        /// </summary>
        protected virtual IEntityFactory<TestConfiguration> CreateFactory(AuthenticationData authData)
        {
            return new CustomEntityFactory<TestConfiguration>(authData, "TestConfigurations");
        }

        /// <summary>
        /// Each method passes its own operation name to ValidateUser. Changing the string here
        /// changes what ValidateUser is asked to allow for adds.
        /// </summary>
        public int Add(TestConfiguration TestConfiguration, bool SendEmailAlert, string NewNotes)
        {
            //Check valid user
            if (!PersonManager.ValidateUser(_authenticationData, "TestConfigurations_Add"))
                throw new AuthenticationException(MessageStrings.InvalidUser);

            //Check trial mode expiration and licensed users exceeded 
            PersonManager.CheckTrialAndLicense(_authenticationData.AppCode, _authenticationData.DeptId);

            
            int result;
            // Created only after both checks pass, so a rejected or unlicensed call throws without
            // being timed.
            Profiler objProfiler = new Profiler("TestConfigurationService.TestConfigurations_Add", _authenticationData);
            objProfiler.Start();
            try
            {
                // This is a static call on the manager type, not a call on _manager, so the
                // factory built in the constructor is not involved. The finally still ends the
                // profiler if the call throws.
                result = TestConfigurationManager.Add(_authenticationData, TestConfiguration, SendEmailAlert, NewNotes);
            }
            finally
            {
                objProfiler.Finish();
            }
            return result;
        }

        /// <summary>
        /// Uses the "TestConfigurations_Delete" operation name for the user check, then deletes by
        /// id through the static manager method.
        /// </summary>
        public void Delete(int ConfigId)
        {
            //Check valid user
            if (!PersonManager.ValidateUser(_authenticationData, "TestConfigurations_Delete"))
                throw new AuthenticationException(MessageStrings.InvalidUser);

            //Check trial mode expiration and licensed users exceeded 
            PersonManager.CheckTrialAndLicense(_authenticationData.AppCode, _authenticationData.DeptId);

            Profiler objProfiler = new Profiler("TestConfigurationService.TestConfigurations_Delete", _authenticationData);
            objProfiler.Start();
            try
            {
                TestConfigurationManager.Delete(_authenticationData, ConfigId);
            }
            finally
            {
                objProfiler.Finish();
            }
        }

        /// <summary>
        /// Checked under "TestConfigurations_Load". The entity returned is whatever the static
        /// TestConfigurationManager.Load produces for ConfigId.
        /// </summary>
        public TestConfiguration LoadById(int ConfigId)
        {
            //Check valid user
            if (!PersonManager.ValidateUser(_authenticationData, "TestConfigurations_Load"))
                throw new AuthenticationException(MessageStrings.InvalidUser);

            //Check trial mode expiration and licensed users exceeded 
            PersonManager.CheckTrialAndLicense(_authenticationData.AppCode, _authenticationData.DeptId);

            TestConfiguration result;
            Profiler objProfiler = new Profiler("TestConfigurationService.TestConfigurations_Load", _authenticationData);
            objProfiler.Start();
            try
            {
                result = TestConfigurationManager.Load(_authenticationData, ConfigId);
            }
            finally
            {
                objProfiler.Finish();
            }
            return result;
        }

        /// <summary>
        /// Checked under "TestConfigurations_LoadByCriteria" before any query runs.
        /// </summary>
        public CollectionOfEntities<TestConfiguration> LoadByCriteria( string Condition,  string Sorting,  int? PageSize,  int? PageNumber)
        {
            //Check valid user
            if (!PersonManager.ValidateUser(_authenticationData, "TestConfigurations_LoadByCriteria"))
                throw new AuthenticationException(MessageStrings.InvalidUser);

            //Check trial mode expiration and licensed users exceeded 
            PersonManager.CheckTrialAndLicense(_authenticationData.AppCode, _authenticationData.DeptId);

            CollectionOfEntities<TestConfiguration> result;
            Profiler objProfiler = new Profiler("TestConfigurationService.TestConfigurations_LoadByCriteria", _authenticationData);
            objProfiler.Start();
            try
            {
                // This is the only data call here made through the factory-bound instance.
                // PageSize and PageNumber stay nullable, so null values reach the manager.
                result = _manager.LoadByCriteria( _authenticationData, Condition, Sorting, PageSize, PageNumber);
            }
            finally
            {
                objProfiler.Finish();
            }
            return result;
        }

        /// <summary>
        /// Checked under "TestConfigurations_Update". SendEmailAlert is then forwarded to the
        /// static TestConfigurationManager.Update.
        /// </summary>
        public void Update(TestConfiguration TestConfiguration, bool SendEmailAlert)
        {
            //Check valid user
            if (!PersonManager.ValidateUser(_authenticationData, "TestConfigurations_Update"))
                throw new AuthenticationException(MessageStrings.InvalidUser);

            //Check trial mode expiration and licensed users exceeded 
            PersonManager.CheckTrialAndLicense(_authenticationData.AppCode, _authenticationData.DeptId);


            Profiler objProfiler = new Profiler("TestConfigurationService.TestConfigurations_Update", _authenticationData);
            objProfiler.Start();
            try
            {
                TestConfigurationManager.Update(_authenticationData, TestConfiguration, SendEmailAlert);
            }
            finally
            {
                objProfiler.Finish();
            }
        }

        /// <summary>
        /// An explicit implementation, so the stored credentials are reachable only through an
        /// IHaveAuthenticationData reference.
        /// </summary>
        AuthenticationData IHaveAuthenticationData.AuthenticationData
        {
            get
            {
                return this._authenticationData;
            }
        }
        #endregion

    }
}
