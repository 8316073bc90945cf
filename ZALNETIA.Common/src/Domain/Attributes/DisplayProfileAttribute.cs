using System;

namespace ZALNETIA.Common.Domain.Attributes
{
    /// <summary>
    /// Entity types that have display profiles.
    /// </summary>
    public enum EntityTypeEnum
    {
        Bug,
        Contact,
        Defect,
        Dept,
        Email,
        ProjectTask,
        RunHistory,
        TestCase,
        TestHost,
        TestSet
    }

    /// <summary>
    /// Entity-code profiles, i.e. profiles of an entity shown within another entity type.
    /// </summary>
    public enum EntityCodeProfilesEnum : byte
    {
        ExtendedAttributesEntityCode,
        ExtendedAttributesEntityCode47x,
        FilesEntityCode,
        FilesEntityCode47x,
        FiltersEntityCode
    }

    /// <summary>
    /// Where a display profile comes from.
    /// </summary>
    public enum ProfileSourcesEnum : byte
    {
        Database
    }

    /// <summary>
    /// Names a display profile of the entity: the entity type it is shown for and the profile
    /// (an EntityCodeProfilesEnum or ProfileSourcesEnum value).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class DisplayProfileAttribute : Attribute
    {
        public int EntityType { get; }
        public byte Profile { get; }

        public DisplayProfileAttribute(int entityType, byte profile)
        {
            EntityType = entityType;
            Profile = profile;
        }
    }
}
