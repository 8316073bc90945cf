namespace ZALNETIA.Common.Constants
{
    public enum ReleaseType
    {
        Release = 0,
        Iteration = 1,
        Build = 2
    }
}
