/*
 * Class-level attribute holding the field names that together form a record's identity. The
 * constructor copies the params array into a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALNETIA.Core.Repository.Entity.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class CompositeIdentityAttribute : Attribute
    {
        public CompositeIdentityAttribute(params string[] fields)
        {
            Fields = fields.ToList();
        }

        public IEnumerable<string> Fields { get; set; }
    }
}
