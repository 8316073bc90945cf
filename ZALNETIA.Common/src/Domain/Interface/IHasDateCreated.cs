using System;

namespace ZALNETIA.Common.Domain.Interface
{
    /// <summary>
    /// Objects that has DateCreated property mapped to db;
    /// </summary>
    public interface IHasDateCreated
    {
        /// <summary>
        /// Plain DateTime creation date.
        /// </summary>
        DateTime DateCreated { get; set; }
    }

    /// <summary>
    /// Objects that has DateCreated (DateTimeOffset) property mapped to 'DATE CREATED' db field.
    /// </summary>
    public interface IHasDateCreatedOffset
    {
        /// <summary>
        /// Offset-aware variant, for entities storing creation time with its offset.
        /// </summary>
        DateTimeOffset DateCreated { get; set; }
    }
}
