/*
 * Creates and checks recovery tickets for a person's email. AddTokenForEmail rejects an inactive
 * person, derives a salted, double-hashed token, deletes earlier tickets for that email and stores
 * the new one. ValidateToken looks a ticket up by its token, which serves as the string key, and
 * accepts it only within 72 hours of creation.
 */
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using System;

namespace ZALNETIA.Core.Manager
{
    public class RecoveryTicketManager : ManagerBase<RecoveryTicket, string>, IRecoveryTicketManager
    {
        private readonly IPersonRepository _personRepository;
        private readonly IHashStrategy _hashStrategy;
        private readonly ISaltGenerator _saltGenerator;


        /// <summary>
        /// Ticket lifetime in hours, measured from DateCreatedUtc.
        /// </summary>
        private const int HoursTokenValidFor = 72;

        public RecoveryTicketManager(IRecoveryTicketRepository recoveryTicketRepository, IPersonRepository personRepository,
            IHashStrategy hashStrategy, ISaltGenerator saltGenerator)
            : base(recoveryTicketRepository)
        {
            _personRepository = personRepository;
            _hashStrategy = hashStrategy;
            _saltGenerator = saltGenerator;
        }

        public RecoveryTicket AddTokenForEmail(string email)
        {
            var person = _personRepository.GetByEmail(email);
            if (!person.IsActive)
            {
                throw new InvalidOperationException("The user is not active.");
            }

            var salt = _saltGenerator.GenerateSalt();
            // Hashes the email, appends "::" and the fresh salt, then hashes again, so two
            // requests for the same email get different tokens.
            var token = _hashStrategy.Hash(_hashStrategy.Hash(email) + "::" + salt);

            // remove all tickets for this user
            var existingTickets = GetCollection(rt => rt.UserEmail == email);
            // Old tickets are removed before the new one is added, so an earlier token for this
            // email stops validating.
            foreach (var existingTicket in existingTickets)
                Remove(existingTicket.Id);

            var ticket = new RecoveryTicket
            {
                DateCreatedUtc = DateTime.UtcNow,
                UserEmail = email,
                Salt = salt,
                Token = token
            };

            return Add(ticket);
        }

        public bool ValidateToken(string token, out string email)
        {
            email = null;

            if (string.IsNullOrWhiteSpace(token)) return false;
            var existingTicket = Get(token);
            if (existingTicket == null) return false;

            // The comparison is strict: a ticket created at hour 0 validates until just before
            // hour 72 and fails from hour 72 on.
            bool tokenValid = existingTicket.DateCreatedUtc.AddHours(HoursTokenValidFor) > DateTime.UtcNow;
            email = tokenValid ? existingTicket.UserEmail : null;

            return tokenValid;
        }
    }
}
