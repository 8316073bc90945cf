/*
 * Carries one of the integer codes below together with a message built from it. The directory
 * provider can therefore both throw it and return its Code as a result. Every message has the form
 * "Error {code} : {text}".
 */
using System;

namespace ZALNETIA.Core.Business.legacy.Exceptions
{
    public class ActiveDirectoryException : Exception
    {
        #region consts

        public const int USERNOTFOUND = 1;
        public const int USERDISABLED = 2;
        public const int INVALIDPASSWORD = 3;
        public const int PROPERTYNOTFOUND = 4;
        public const int PASSWORDEXPIRED = 5;

        public const int NOSERVERRESPONSE = 6;
        public const int INVALIDLOOKUPPARAMETRES = 7;
        public const int INVALIDUSERBASE = 8;
        public const int CANNOTGETDOMAINNAME = 9;

        public const int INVALIDLDAPCONNECTIONURL = 10;
        public const int UNKNOWNSERVERERROR = 11;

        public const int COULDNOTCREATEPRINCIPALCONTEXT = 12;

        /// <summary>
        /// Negative, so it stays apart from the positive codes and from the 0 the provider returns
        /// on success.
        /// </summary>
        public const int OTHER = -1;

        #endregion

        private readonly int _code;

        /// <summary>
        /// Keeps the base default message and only sets the code to OTHER.
        /// </summary>
        public ActiveDirectoryException()
        {
            _code = OTHER;
        }

        public ActiveDirectoryException(int code) :
            base(CodeToMessage(code))
        {
            _code = code;
        }

        public ActiveDirectoryException(int code, Exception innerException) : 
            base(CodeToMessage(code), innerException)
        {
            _code = code;
        }

        public int Code
        {
            get { return _code; }
        }

        /// <summary>
        /// Example: INVALIDPASSWORD gives "Error 3 : Invalid password.". A code with no case of its
        /// own falls to default and gets the OTHER text with its own number, e.g. "Error 42 :
        /// Unknown Error. See InnerException for detail.".
        /// </summary>
        private static string CodeToMessage(int code)
        {
            switch (code)
            {
                case USERNOTFOUND: return string.Format("Error {0} : {1}", code, "User not found.");
                case USERDISABLED: return string.Format("Error {0} : {1}", code, "User disabled.");
                case INVALIDPASSWORD: return string.Format("Error {0} : {1}", code, "Invalid password.");
                case PROPERTYNOTFOUND: return string.Format("Error {0} : {1}", code, "Property not found.");
                case PASSWORDEXPIRED: return string.Format("Error {0} : {1}", code, "Password expired.");
                case NOSERVERRESPONSE: return string.Format("Error {0} : {1}", code, "Server address incorrect or server don't response.");
                case INVALIDLOOKUPPARAMETRES: return string.Format("Error {0} : {1}", code, "Invalid Lookup parameters (UserName/Password).");
                case INVALIDUSERBASE: return string.Format("Error {0} : {1}", code, "Invalid UserBase parameter.");
                case CANNOTGETDOMAINNAME: return string.Format("Error {0} : {1}", code, "Cannot get domain name.");
                case INVALIDLDAPCONNECTIONURL: return string.Format("Error {0} : {1}", code, "Invalid LDAP Connection URL.");
                case UNKNOWNSERVERERROR: return string.Format("Error {0} : {1}", code, "Unknown Internal Error (0x80005000). It is possible that server parameters are wrong.");
                case COULDNOTCREATEPRINCIPALCONTEXT: return string.Format("Error {0} : {1}", code, "Principal context cannot be created.");
                case OTHER: return string.Format("Error {0} : {1}", code, "Unknown Error. See InnerException for detail.");
                default: return string.Format("Error {0} : {1}", code, "Unknown Error. See InnerException for detail.");
            }
        }
    }
}
