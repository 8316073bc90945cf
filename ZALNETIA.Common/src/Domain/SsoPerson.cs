namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// Users added by a Company SSO service must be in the Org
    ///                                AppLiveUser table so that they can use the tool.  Rather than 
    ///                                storing a pwd for them, assign a unique guid.  QAComplete
    ///                                is using this object to store attributes about 
    ///                                the user.
    /// </summary>
    public class SsoPerson
    {
        /// <summary>
        /// The email identifies the person brought in through single sign-on.
        /// </summary>
        public string Email { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Mi { get; set; }

        /// <summary>
        /// Department the user is placed in.
        /// </summary>
        public int DeptId { get; set; }

        /// <summary>
        /// ProjectId, TimeZone and SecGroupId give the new user's starting project, time zone and
        /// security group.
        /// </summary>
        public int ProjectId { get; set; }

        public string TimeZone { get; set; }

        public int SecGroupId { get; set; }
    }
}
