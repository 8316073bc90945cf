/*
 * Reply to the instance-state request: echoes the instance Id with a connection flag and error
 * text, without data contract attributes.
 */
using System;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.Integration.Instances.ById
{
    public class InstanceStateByIdGetResponse : IResponseDto, IEntityIdSpecificDto<Guid>
    {
        public Guid Id { get; set; }
        public bool IsConnected { get; set; }

        public string InstanceErrorMessage { get; set; }
    }
}
