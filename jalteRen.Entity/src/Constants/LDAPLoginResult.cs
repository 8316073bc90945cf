namespace jalteRen.Entity.Constants
{
    /// <summary>
    /// Values count up from zero in declared order, so inserting or reordering renumbers them.
    /// </summary>
    public enum LDAPLoginResult
    {
        Success,
        NotFoundInLDAP,
        CantCreateNew,
        CreatingNewUserNotAllowed,
        UserExistsInAnotherDept,
        UserIsDisabled,
        LDAPError,
        ZALNETIAError,
        /// <summary>An exception stopped the login; added at the end so the values above keep their numbers.</summary>
        ServerError,

        // Names the login manager (jalteRen.Manager) uses for the same outcomes; each has the value of its synonym above.
        Account_Passed = Success,
        InvalidCredentials = NotFoundInLDAP,
        UserIsMissing = CreatingNewUserNotAllowed,
        AccessDenied = UserExistsInAnotherDept,
        UserAccountDeleted = UserIsDisabled,
        UnexpectedError = ZALNETIAError,
    }
}
