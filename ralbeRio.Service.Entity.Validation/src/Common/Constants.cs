namespace ralbeRio.Service.Entity.Validation.Common
{
    /// <summary>
    /// Values shared by the request validators.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Maximum text lengths, matching the column sizes: 100 for codes such as StatusCode, 255
        /// for names and titles.
        /// </summary>
        public static class FieldLengths
        {
            public const int Max100 = 100;

            public const int Max255 = 255;
        }
    }
}
