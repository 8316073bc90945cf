using System.Collections.Generic;
using System.Linq;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.Common.Extensions
{
    /// <summary>
    /// Helper extensions for all Patch request classes
    /// </summary>
    public static class PatchRequestExtension
    {
        /// <summary>
        /// Check if the request dto has any non-identity property values set. 
        /// If it does no, there's nothing to update, therefore there's no sense proceeding with a request call.
        /// </summary>
        /// <typeparam name="TId">The type used to identity the entity that is being updated</typeparam>
        public static bool HasChanges<TId>(this IRequestPatch<TId> request)
        {
            // Reflection reads every public property of the runtime type, not only the members
            // declared on IRequestPatch.
            var requestProperties = request.GetType().GetProperties();
            // These identity and routing properties never count as changes, even when they are
            // set.
            var requestPropertiesToExclude = new List<string> { "ProjectId", "Id", "IsSequentialRequest" };

            // A property counts as a change only when its value is non-null. Non-nullable value
            // types such as int or bool are boxed and are never null, so any such property outside
            // the exclusion list always makes this return true.
            foreach (var dtoProperty in requestProperties)
                if (dtoProperty.GetValue(request, null) != null && !requestPropertiesToExclude.Contains(dtoProperty.Name))
                    return true;

            // This is reached only when every property that is not excluded is null.
            return false;
        }
    }
}
