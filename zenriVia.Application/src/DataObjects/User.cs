using System;

namespace zenriVia.Application.DataObjects
{
    /// <summary>
    /// This class represents the properties and methods of a user.
    /// </summary>
    public class User
    {
        #region Members

        /// <summary>
        /// With no constructor declared, the compiler-supplied default leaves UserId at zero and
        /// every string null.
        /// </summary>
        private int _UserId;
        private string _FirstName;
        private string _LastName;
        private string _Email;
        private string _SecurityGroup;
        /// <summary>
        /// The password is kept as a plain string field with nothing applied to it in this class.
        /// </summary>
        private string _Password;
        /// <summary>
        /// TimeZone is free text, and nothing here parses or checks it.
        /// </summary>
        private string _TimeZone;

        #endregion

        #region Constructors

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        public int UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        public string FirstName
        {
            get { return _FirstName; }
            set { _FirstName = value; }
        }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        public string LastName
        {
            get { return _LastName; }
            set { _LastName = value; }
        }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        /// <summary>
        /// Gets or sets the security group.
        /// </summary>
        public string SecurityGroup
        {
            get { return _SecurityGroup; }
            set { _SecurityGroup = value; }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        /// <summary>
        /// Gets or sets the time zone.
        /// </summary>
        public string TimeZone
        {
            get { return _TimeZone; }
            set { _TimeZone = value; }
        }
        #endregion
    }
}
