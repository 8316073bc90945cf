/*
 * Grants a newly created person read-only access to four basic entity areas. Process acts only
 * when there is a new entity and no old one, so updates add nothing. AddRoleList then writes four
 * PersonPrivs rows through the repository, for Companies, Depts, Projects and Persons.
 */
namespace ZALNETIA.Core.Manager.BizLogic.Rules.Person.Post
{
   using ZALNETIA.Common.Domain.Security;
   using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
   using ZALNETIA.Core.Contracts.Repository;
    using ZALNETIA.Common.Contracts;
    public class AddPersonPrivs<TPerson> : IBizPostRule<TPerson> where TPerson : ZALNETIA.Common.Domain.Security.Person
    {
        private readonly IPersonPrivsRepository _personPrivsRepository;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public AddPersonPrivs(IPersonPrivsRepository personPrivsRepository , ILorbevelRequestContext lorbevelRequestContext)
        {
            _personPrivsRepository = personPrivsRepository;
            _lorbevelRequestContext = lorbevelRequestContext;
        }
        public void Process(TPerson newEntity, TPerson oldEntity)
        {
            if (newEntity == null) return;

            if (oldEntity != null) return;

            AddRoleList(newEntity);
        }
        /// <summary>
        /// Each row links the person's Id to the request's project and allows reading but not
        /// adding, updating or deleting. It records the requesting user as the updater and sets the
        /// folder and forum to 0. Because every row copies newEntity.Id, that Id must already be
        /// set when this runs.
        /// </summary>
        private void AddRoleList(TPerson newEntity)
        {
            _personPrivsRepository.Add(new PersonPrivs
            {
                UserId = newEntity.Id,
                ProjectId = _lorbevelRequestContext.ProjId,
                EntityCode = "Companies",
                CanRead = "Y",
                CanAdd = "N",
                CanUpdate = "N",
                CanDelete = "N",
                UpdateUserId = _lorbevelRequestContext.UserId,
                FolderId = 0,
                ForumId = 0
            });

            // The three rows after the first repeat it with only EntityCode changed, so a person
            // created in project 12 gets four read-only rows, all in project 12.
            _personPrivsRepository.Add(new PersonPrivs
            {
                UserId = newEntity.Id,
                ProjectId = _lorbevelRequestContext.ProjId,
                EntityCode = "Depts",
                CanRead = "Y",
                CanAdd = "N",
                CanUpdate = "N",
                CanDelete = "N",
                UpdateUserId = _lorbevelRequestContext.UserId,
                FolderId = 0,
                ForumId = 0
            });

            _personPrivsRepository.Add(new PersonPrivs
            {
                UserId = newEntity.Id,
                ProjectId = _lorbevelRequestContext.ProjId,
                EntityCode = "Projects",
                CanRead = "Y",
                CanAdd = "N",
                CanUpdate = "N",
                CanDelete = "N",
                UpdateUserId = _lorbevelRequestContext.UserId,
                FolderId = 0,
                ForumId = 0
            });

            _personPrivsRepository.Add(new PersonPrivs
            {
                UserId = newEntity.Id,
                ProjectId = _lorbevelRequestContext.ProjId,
                EntityCode = "Persons",
                CanRead = "Y",
                CanAdd = "N",
                CanUpdate = "N",
                CanDelete = "N",
                UpdateUserId = _lorbevelRequestContext.UserId,
                FolderId = 0,
                ForumId = 0
            });
        }
    }   
}
