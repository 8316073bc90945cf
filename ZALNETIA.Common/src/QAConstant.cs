namespace ZALNETIA.Common
{
    /// <summary>
    /// Values stored in single-character flag columns (e.g. IsActive of escalation rules).
    /// </summary>
    public static class QAConstant
    {
        public const string FLAG_Y = "Y";
        public const string FLAG_N = "N";
    }
}
