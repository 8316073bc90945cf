using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Enums.Parameters;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Validation.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Folder.Release
{
}
