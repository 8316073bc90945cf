/*
 * Runs folder operations through FolderManager, passing the authentication data given to the
 * constructor into each manager call. Each operation except CreateEntity wraps its manager call in
 * a Profiler named after the method: it starts the profiler, calls the manager inside try, and
 * calls Finish in finally, so timing closes even when the manager throws. The same authentication
 * data is also exposed through IHaveAuthenticationData.
 */
using zenriVia.Application.DataObjects;
using zenriVia.Application.ManagementObjects;
using zenriVia.Application.Services.Interfaces;

namespace zenriVia.Application.Services.Implementations
{
    public class FoldersService : IFoldersService, IHaveAuthenticationData
    {
        /// <summary>
        /// Set once by the constructor and never reassigned; every profiler, every manager call and
        /// the interface property of this instance use this same object.
        /// </summary>
        private readonly AuthenticationData _authenticationData;

        public FoldersService(AuthenticationData authData)
        {
            this._authenticationData = authData;
        }

        /// <summary>
        /// Makes no manager call and starts no profiler; the folder exists only in memory until a
        /// caller passes it to Add.
        /// </summary>
        public Folder CreateEntity()
        {
            return new Folder();
        }

        public Folder LoadById(int EntityId)
        {
            zenriVia.Application.zenriViaProfiler.Profiler objProfiler = new zenriVia.Application.zenriViaProfiler.Profiler("FoldersService.LoadById", this._authenticationData);
            // Start comes before try, so if the Profiler constructor or Start throws, Finish is
            // never reached and no manager call is made.
            objProfiler.Start();
            Folder objEntity;

            try
            {
                objEntity = FolderManager.Load(_authenticationData, EntityId);
            }
            finally
            {
                objProfiler.Finish();
            }
            // The result is returned only after finally has run, so Finish is called before the
            // caller gets the folder. If Load throws, the exception still reaches the caller.
            return objEntity;
        }

        public void Update(Folder Folder, bool SendEmailAlert)
        {
            zenriVia.Application.zenriViaProfiler.Profiler objProfiler;
            objProfiler = new zenriVia.Application.zenriViaProfiler.Profiler("FoldersService.Update", this._authenticationData);
            objProfiler.Start();

            try
            {
               // The folder goes to FolderManager as the caller gave it, with this instance's
               // authentication data. The SendEmailAlert argument is not passed on.
               FolderManager.Update(_authenticationData, Folder);
            }
            finally
            {
                objProfiler.Finish();
            }
        }

        public int Add(Folder Folder, bool SendEmailAlert, string NewNotes)
        {
            int result;
            zenriVia.Application.zenriViaProfiler.Profiler objProfiler;
            objProfiler = new zenriVia.Application.zenriViaProfiler.Profiler("FoldersService.Add", this._authenticationData);
            objProfiler.Start();
            try
            {
                // The int from FolderManager.Add goes back to the caller unchanged.
                result = FolderManager.Add(_authenticationData, Folder);
            }
            finally
            {
                objProfiler.Finish();
            }
            return result;
        }

        public void Delete(int EntityId)
        {
            zenriVia.Application.zenriViaProfiler.Profiler objProfiler;
            objProfiler = new zenriVia.Application.zenriViaProfiler.Profiler("FoldersService.Delete", this._authenticationData);
            objProfiler.Start();
            try
            {
               FolderManager.Delete(_authenticationData, EntityId);
            }
            finally
            {
                objProfiler.Finish();
            }
        }

        public CollectionOfEntities<Folder> LoadByCriteria( string Condition,  string Sorting,  int? PageSize,  int? PageNumber)
        {
            CollectionOfEntities<Folder> result;
            zenriVia.Application.zenriViaProfiler.Profiler objProfiler = new zenriVia.Application.zenriViaProfiler.Profiler("FoldersService.LoadByCriteria", this._authenticationData);
            objProfiler.Start();
            try
            {
                // Missing paging values get defaults: with PageSize and PageNumber both null, the
                // manager is asked for page 1 with a page size of int.MaxValue.
                result = FolderManager.LoadByCriteria( _authenticationData, Condition, Sorting, PageSize ?? int.MaxValue, PageNumber ?? 1);
            }
            finally
            {
                objProfiler.Finish();
            }
            return result;
        }

        /// <summary>
        /// Explicit implementation, so the property can only be reached through an
        /// IHaveAuthenticationData reference. It returns the object given to the constructor.
        /// </summary>
        AuthenticationData IHaveAuthenticationData.AuthenticationData
        {
            get
            {
                return this._authenticationData;
            }
        }

    }
}
