/*
 * Filter scopes with explicit values, so reordering the members leaves their numbers unchanged.
 */
namespace ZALNETIA.Common.Constants
{
    public enum FilterType
    {
        PrivateCompanyWide = 0,
        CompanyWide = 1,
        ProjectSpecific = 2,
        Private = 3
    }
}
