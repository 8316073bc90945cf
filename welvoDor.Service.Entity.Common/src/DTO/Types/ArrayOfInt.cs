/*
 * List of integers that data-contract serialization writes as a collection in a fixed XML
 * namespace. The constructors start it empty or copy the given sequence into it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.Common.DTO.Types
{
    [CollectionDataContract(Namespace = "http://www.alvora.com/")]
    public class ArrayOfInt : List<int>
    {
        public ArrayOfInt()
        {
        }

        public ArrayOfInt(IEnumerable<int> collection) : base(collection)
        {
        }
    }
}
