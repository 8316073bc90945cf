/*
 * Returns the object unchanged, or throws ResolvingDependencyException carrying the requested
 * type's Type.ToString() name when it is null.
 */
using ZALNETIA.Common.Exceptions;

namespace ZALNETIA.Common
{
    public static class CommonExtension
    {
        public static TInterface CheckNullDependency<TInterface>(this TInterface obj) where TInterface : class
        {
            var interfaceName = typeof(TInterface).ToString();
            if (obj == null)
            {
                throw new ResolvingDependencyException(interfaceName);
            }
            return obj;
        }
    }
}
