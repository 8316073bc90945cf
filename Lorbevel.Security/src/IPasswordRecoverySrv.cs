/*
 * Declares the COM-visible password recovery contract: issue a token for an email, check a token
 * and get its email, and discard it.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorbevel.Security
{
    [ComVisible(true)]
    [Guid("773BD374-9555-438F-A10A-3B9E00B75CE7")]
    public interface IPasswordRecoverySrv
    {
        string GetTokenForEmail(string email);
        bool ValidateToken(string token, out string email);
        void DeleteTicket(string token);
        bool AttemptChangePassword(string token, string password);
    }
}
