/*
 * Rejects saving a contact when another contact in the same project already has its email, using
 * one repository query per check. The project is the contact's own ProjectId, or the request
 * context's ProjId when that is 0. A null new contact, an unchanged email on update, or a blank
 * email skips the query, and a duplicate is reported by throwing.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Linq;
using ZALNETIA.Core.Contracts.Manager.Validation;

namespace ZALNETIA.Core.Manager.Validation.Rules.Contact
{
    public class CheckDuplicateEmailForContact : ValidationsBase<Common.Domain.Contact>
    {
        private readonly IContactRepository _contactRepository;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;
        /// <summary>
        /// The request context is read only when the contact carries no project of its own.
        /// </summary>
        public CheckDuplicateEmailForContact(IContactRepository contactRepository, ILorbevelRequestContext lorbevelRequestContext) : base()
        {
            _contactRepository = contactRepository;
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        #region Overrides of ValidationsBase<Contact>
        public override void Check(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }
            //no validation except code change
            if (oldEntity != null && newEntity.Email == oldEntity.Email)
            {
                return;
            }
            //no validation for data generation
            if (string.IsNullOrWhiteSpace(newEntity.Email))
            {
                return;
            }
            //check for duplicate email (per project)
            int projId = 0;
            // ProjectId 0 means the contact has no project yet, so the current request's project
            // is searched; e.g. ProjectId 0 with context ProjId 7 searches project 7.
            if (newEntity.ProjectId != 0)
            {
                 projId = newEntity.ProjectId;
            }
            else
            {
                projId = this._lorbevelRequestContext.ProjId;
            }
            // Each single quote in the email is doubled before comparing, and the contact's own Id
            // is excluded so updating an existing contact never matches itself; any remaining
            // match counts as a duplicate.
            if (_contactRepository.GetCollection(x => x.ProjectId == projId && x.Email == newEntity.Email.Replace("'","''") && x.Id != newEntity.Id).Any())
            {
                throw new Exception(string.Format("A user with this email ({0}) already exists in this project.", newEntity.Email));
            }
        }
        #endregion
    }
}
