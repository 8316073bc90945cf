/*
 * Serves file attachments through the generic int-keyed mapped repository and grants edit and
 * delete rights on returned attachments when the current request may change them. Get, Add, Update
 * and both collection reads call the base class first, then pass each result through one private
 * helper. That helper consults the request context and the security provider. It only ever sets
 * the two flags to true and never clears them, so when no check passes the flags keep whatever the
 * base mapping produced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class AttachmentRepository : DataRepositoryBaseWithIntIdWithMapping<FileAttachment, ViewAttachment,TableAttachment>, IAttachmentRepository
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;
        private readonly ISecurityProvider _securityProvider;

        /// <summary>
        /// The request context and the security provider are kept only for the access check; the
        /// other three dependencies go to the base class.
        /// </summary>
        public AttachmentRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, ILorbevelRequestContext lorbevelRequestContext,IQacRepositoryCache qacRepositoryCache, ISecurityProvider securityProvider)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
            _securityProvider = securityProvider;
        }

        public override FileAttachment Get(int entityId)
        {
            FileAttachment file = base.Get(entityId);
            SetAccessToEditAndDeleteOfFile(file);
            return file;
        }

        public override FileAttachment Add(FileAttachment entity)
        {
            FileAttachment file = base.Add(entity);
            SetAccessToEditAndDeleteOfFile(file);
            return file;
        }
        
        public override FileAttachment Update(FileAttachment entity)
        {
            FileAttachment file =  base.Update(entity);
            SetAccessToEditAndDeleteOfFile(file);
            return file;
        }
        
        /// <summary>
        /// Both collection overrides return the same sequence they decorated, after setting the
        /// flags on each element it yields.
        /// </summary>
        public override IEnumerable<FileAttachment> GetCollection(Expression<Func<FileAttachment, bool>> query = null, IPagingParams paging = null, IEnumerable<ISortingParams<FileAttachment>> sorting = null, IEnumerable<IFieldParam<FileAttachment>> selectFields = null)
        {
            IEnumerable<FileAttachment> files = base.GetCollection(query, paging, sorting, selectFields);
            if (files.Any())
            {
                foreach (var file in files)
                {
                    SetAccessToEditAndDeleteOfFile(file);
                }
            }
            return files;
        }

        public override IEnumerable<FileAttachment> GetCollectionWithWhereString(string customWhere)
        {   
            IEnumerable<FileAttachment> files = base.GetCollectionWithWhereString(customWhere);
            if (files.Any())
            {
                foreach (var file in files)
                {
                    SetAccessToEditAndDeleteOfFile(file);
                }
            }
            return files;
        }

        /// <summary>
        /// A null argument is ignored, so a null result from a base call passes through unchanged.
        /// </summary>
        private void SetAccessToEditAndDeleteOfFile(FileAttachment file)
        {
            if (file == null)
            {
                return;
            }

            // Any one of three checks grants both rights: the request is a security admin, the
            // file's UpdateUserId equals the request's UserId, or the user has full access to the
            // attachments entity. For example, a request with UserId 7 reading a file whose
            // UpdateUserId is 7 gets both flags even without admin or full rights.
            if (_lorbevelRequestContext.IsSecurityAdmin || file.UpdateUserId == _lorbevelRequestContext.UserId || _securityProvider.HasAccess(EntityCode.Attachments, AccessType.Full) )
            {
                file.AllowDelete = true;
                file.AllowEdit = true;
            }
        }
    }
}
