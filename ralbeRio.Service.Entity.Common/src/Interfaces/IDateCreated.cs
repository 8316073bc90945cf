/*
 * Two interfaces expose a creation date, one as DateTime and one as DateTimeOffset.
 */
using System;

namespace ralbeRio.Service.Entity.Common.Interfaces
{
    public interface IDateCreatedDto
    {
        DateTime DateCreated { get; set; }
    }
    
    public interface IDateCreatedOffsetDto
    {
        DateTimeOffset DateCreated { get; set; }
    }
}
