namespace ralbeRio.Service.Entity.Validation
{
    /// <summary>
    /// Upper bounds for string Length rules, matching the column sizes of names (255) and
    /// descriptions (1000).
    /// </summary>
    public static class StringMaxLength
    {
        public const int From255 = 255;

        public const int From1000 = 1000;
    }
}
