/*
 * Declares, inside the partial ConfigService class, a delegate type for any callable that builds
 * an EditorConfigTab from up to two untyped arguments.
 */
using System.Runtime.Remoting.Messaging;
using ralbeRio.Service.Contracts;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.ServiceInterface;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Config;

namespace ralbeRio.Service.UI
{
    public partial class ConfigService : SecureRequestServiceBase
    {
        /// <summary>
        /// Both parameters default to null, so a target can be invoked with zero, one or two
        /// arguments.
        /// </summary>
        public delegate EditorConfigTab GetEditorConfigTabDelegate(object param1 = null, object param2 = null);
    }
}
