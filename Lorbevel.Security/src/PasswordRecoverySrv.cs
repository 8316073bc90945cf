/*
 * Passes each password recovery call straight on to an injected recovery ticket manager and adds
 * no logic of its own. Issuing, validating and removing tokens all depend on that manager.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Runtime.InteropServices;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;

namespace Lorbevel.Security
{
    [ComVisible(true)]
    public class PasswordRecoverySrv : IPasswordRecoverySrv
    {
        private readonly IRecoveryTicketManager _recoveryTicketManager;

        public PasswordRecoverySrv(IRecoveryTicketManager recoveryTicketManager)
        {
            _recoveryTicketManager = recoveryTicketManager;


        }


        public string GetTokenForEmail(string email)
        {
            // Only the token string of the ticket that the manager adds is returned to the caller.
            return _recoveryTicketManager.AddTokenForEmail(email).Token;
        }

        public bool ValidateToken(string token, out string email)
        {
            // The email out value is whatever the manager sets, so its content on failure depends
            // on the manager.
            return _recoveryTicketManager.ValidateToken(token, out email);
        }

        public void DeleteTicket(string token)
        {
            _recoveryTicketManager.Remove(token);

        }

        public bool AttemptChangePassword(string token, string password)
        {
            throw new NotImplementedException("AttemptChangePassword removed from recoveryTicketManager");
        }
    }
}
