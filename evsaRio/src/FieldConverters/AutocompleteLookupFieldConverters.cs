/*
 * Declares the two concrete auto-complete lookup converters. Both reuse
 * AutoCompleteLookupFieldConverter unchanged and differ only in which core they receive: the
 * single-level core matches plain text, and the two-level core matches "Parent/Child" captions.
 */
using ZALNETIA.Common.Domain.Connector;
using evsaRio.Contracts;
using evsaRio.Contracts.FieldConverters;
using evsaRio.Contracts.FieldsSynchronization;
using ZALNETIA.Common.Contracts;

namespace evsaRio.FieldConverters
{
    /// <summary>
    /// Adds no behaviour of its own. The injected single-level core decides how lookup values map
    /// between the two sides.
    /// </summary>
    public class AutoCompleteSingleLevelLookupFieldConverter : AutoCompleteLookupFieldConverter, IAutoCompleteSingleLevelLookupFieldConverter
    {                
        public AutoCompleteSingleLevelLookupFieldConverter(IJiraLookupInfoProvider jiraLookupInfoProvider, 
                                                           IAutoCompleteSingleLevelLookupFieldConverterCore autoCompleteLookupFieldConverterCore, 
                                                           ILogManager logManager)
            : base(jiraLookupInfoProvider, autoCompleteLookupFieldConverterCore, logManager)
        {            
        }
    }

    /// <summary>
    /// Two-level lookup converter
    /// </summary>
    public class AutoComplete2LevelLookupFieldConverter : AutoCompleteLookupFieldConverter, IAutoComplete2LevelLookupFieldConverter
    {
        /// <summary>
        /// Adds no behaviour of its own. The injected two-level core flattens parent and child
        /// options before matching.
        /// </summary>
        public AutoComplete2LevelLookupFieldConverter(IJiraLookupInfoProvider jiraLookupInfoProvider, 
                                                      IAutoComplete2LevelLookupFieldConverterCore autoCompleteLookupFieldConverterCore, 
                                                      ILogManager logManager)
            : base(jiraLookupInfoProvider, autoCompleteLookupFieldConverterCore, logManager)
        {            
        }
    }
}
