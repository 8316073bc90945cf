namespace ralbeRio.Service.Entity.Validation
{
    /// <summary>
    /// Lower bounds for string Length rules: From0 lets an empty text pass, From1 requires at
    /// least one character.
    /// </summary>
    public static class StringEmptyLength
    {
        public const int From0 = 0;

        public const int From1 = 1;
    }
}
