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
    }
}
