/*
 * Encrypts a person's password before saving and applies department security settings when the
 * password changes. On create the plain password is simply encrypted. On update an unchanged value
 * is kept. Otherwise the preferences of every department the person has projects in are split into
 * the primary department's and the others', grouped by department. Active Directory accounts are
 * refused where the primary department uses AD authentication. Advanced security decides whether
 * the real encrypted password or a random placeholder is stored on the person, and when the
 * password is written to history.
 */
namespace ZALNETIA.Core.Manager.BizLogic.Rules.Person.Pre
{
    using System;
    using ZALNETIA.Common.Domain.Security;
   using ZALNETIA.Core.Contracts.Business;
   using ZALNETIA.Core.Contracts.Manager;
   using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
   using System.Linq;
    using ZALNETIA.Core.Contracts.Repository;
    using System.Collections.Generic;
    using ZALNETIA.Common.Domain;

    public class ProcessPassword<TPerson> : IBizPreRule<TPerson> where TPerson : ZALNETIA.Common.Domain.Security.Person
    {
        private readonly IEncryptStrategy _encryptStrategy;
        private readonly IPersonPrivsRepository _personPrivsRepository;
        private readonly IPreferenceManager _preferenceManager;
        private readonly IPasswordHistoryRepository _passwordHistoryRepository;

        public ProcessPassword(IEncryptStrategy encryptStrategy
            , IPersonPrivsRepository personPrivsRepository
            , IPreferenceManager preferenceManager
            , IPasswordHistoryRepository passwordHistoryRepository)
        {
            _encryptStrategy = encryptStrategy;
            _personPrivsRepository = personPrivsRepository;
            _preferenceManager = preferenceManager;
            _passwordHistoryRepository = passwordHistoryRepository;
        }
        public TPerson Process(TPerson newEntity, TPerson oldEntity)
        {
            if (newEntity == null) return null;            

            if (oldEntity == null)
            {
                newEntity.Password = _encryptStrategy.Encrypt(newEntity.Password);
                return newEntity;
            }
            // The comparison is against the stored value, so a save that sends back the existing
            // encrypted password is not encrypted a second time.
            if (newEntity.Password == oldEntity.Password) return newEntity; //The password hasn't been changed	
            // Department ids of 0 or below are dropped and duplicates removed before preferences
            // are loaded.
            int[] depts = _personPrivsRepository.GetAllowedProjects(newEntity.Id).Select(x => x.DeptId).Where(x => x > 0).Distinct().ToArray();
            var preferences = _preferenceManager.GetPreferenceForDepts(depts).ToList();
            List<Preference> primaryDeptPreference = preferences.Where(x => x.DeptId == newEntity.PrimaryDeptId).ToList();
            var lastAccessDeptPreferences = preferences.Where(x => x.DeptId != newEntity.PrimaryDeptId).GroupBy(x => x.DeptId).ToList();
            //IsADAccount flag is true and saving by QACV6Web should raise exception, as password not required to save in AD User Account
            if (newEntity.IsADAccount && _preferenceManager.IsAdAuthEnabled(primaryDeptPreference))
            {
                throw new Exception("You cannot change the password while Active Directory is enabled. Please contact your system administrator.");
            }
            // With advanced security on in the primary department, the new password always goes to
            // history. The person row keeps it only if some other department has advanced security
            // off; otherwise the row gets the random placeholder.
            if (_preferenceManager.IsAdvancedSecurityEnabled(primaryDeptPreference))
            {             
                var encryptedPassword = _encryptStrategy.Encrypt(newEntity.Password);
                _passwordHistoryRepository.SpAddPasswordHistory(newEntity.Id, newEntity.Id, encryptedPassword);//we need to add password even if next update is password expiration

                if (lastAccessDeptPreferences.Any(x => !_preferenceManager.IsAdvancedSecurityEnabled(x.ToList())))
                {
                    newEntity.Password = encryptedPassword;
                }
                else
                {                    
                    newEntity.Password = _encryptStrategy.Encrypt("ADVSEC" + Guid.NewGuid().ToString());//dummy password
                }
            }
            else
            {
                // Without advanced security in the primary department, the real password is stored
                // when the primary department has any preferences or another department lacks
                // advanced security. A person with no preferences at all therefore gets the
                // placeholder.
                if (primaryDeptPreference.Any() || lastAccessDeptPreferences.Any(x => !_preferenceManager.IsAdvancedSecurityEnabled(x.ToList())))
                {
                    newEntity.Password = _encryptStrategy.Encrypt(newEntity.Password);
                }
                else
                {
                    newEntity.Password = _encryptStrategy.Encrypt("ADVSEC" + Guid.NewGuid().ToString());//dummy password
                }

                // History is written here only when another department has advanced security, and
                // it receives whichever encrypted value was just placed on the person.
                if (lastAccessDeptPreferences.Any(x => this._preferenceManager.IsAdvancedSecurityEnabled(x.ToList())))
                {
                    //we need to add password to keep track if AS gets enabled in future
                    _passwordHistoryRepository.SpAddPasswordHistory(newEntity.Id, newEntity.Id, newEntity.Password);

                }
            }

            return newEntity;
        }
    }
}
