using ServiceStack.ServiceHost;

using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Folder.Release;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Validation.Attributes;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.Folder.Release
{
}
