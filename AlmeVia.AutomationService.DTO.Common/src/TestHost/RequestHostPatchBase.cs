/*
 * Defines IRequestWrite, the host fields that both the POST and PATCH host requests expose, and a
 * PATCH request that records which of them were assigned. Each writable property stores into a
 * private dictionary keyed by a private enum. Assigning a property, even to null, adds an entry
 * and turns the matching HasValue flag true. Properties never assigned read null and report false.
 * A consumer can therefore tell an explicit null from an absent field. The flags carry
 * IgnoreDataMember, so they stay out of serialized data.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.AutomationService.DTO.Common.TestHost
{
    /// <summary>
    /// Implemented by RequestHostPatchBase with tracked properties and by RequestHostPostBase with
    /// plain auto-properties.
    /// </summary>
    public interface IRequestWrite
    {
        string HostName { get; set; }
        string HostConfiguration { get; set; }
        string[] Agents { get; set; }
        string OS { get; set; }
        bool? IsActive { get; set; }
        string AgentVersion { get; set; }
    }

    [ExcludeFromCodeCoverage]
    [Api("TestHost Service")]
    public class RequestHostPatchBase : IRequestDto, ITestHostSpecificDto, IReturn<ResponseSingleHost>, IRequestWrite
    {
        // Documentation, see http://tools.ietf.org/html/rfc5789
        private readonly IDictionary<FieldsEnum, object> _patchList = new Dictionary<FieldsEnum, object>();

        /// <summary>
        /// HostId comes from the path and is an ordinary property, not part of the tracked patch
        /// set.
        /// </summary>
        [ApiMember(Name = "HostId", DataType = "int", Description = "The ID of the host computer", IsRequired = true, ParameterType = "path")]
        public int HostId { get; set; }

        /// <summary>
        /// One key per tracked field. The enum is private, so entries can be added only through the
        /// property setters.
        /// </summary>
        private enum FieldsEnum
        {
            HostName, HostConfiguration, Agents, OS, IsActive, AgentVersion
        }

        /// <summary>
        /// Returns the same per-instance dictionary every time, so all getters, setters and flags
        /// of one request share it.
        /// </summary>
        private IDictionary<FieldsEnum, object> Patch { get { return _patchList;} }
                
        public string HostName
        {
            get
            {
                object val;
                // The stored object is cast back to string. A stored null and an absent key both
                // yield null, so only HostNameHasValue separates them.
                return Patch.TryGetValue(FieldsEnum.HostName, out val) ? (string)val: null;
            }
            // Indexer assignment adds or overwrites, so setting twice keeps only the last value,
            // and setting null still counts as present.
            set { Patch[FieldsEnum.HostName] = value; }
        }

        /// <summary>
        /// Computed from the dictionary's keys, not from the value, so it is true even when
        /// HostName was set to null.
        /// </summary>
        [IgnoreDataMember]
        public bool HostNameHasValue { get { return Patch.ContainsKey(FieldsEnum.HostName); } }
        
        public string HostConfiguration
        {
            get
            {
                object val;
                return Patch.TryGetValue(FieldsEnum.HostConfiguration, out val) ? (string)val : null;
            }
            set { Patch[FieldsEnum.HostConfiguration] = value; }
        }

        [IgnoreDataMember]
        public bool HostConfigurationHasValue { get { return Patch.ContainsKey(FieldsEnum.HostConfiguration); } }

        public string[] Agents
        {
            get
            {
                object val;
                return Patch.TryGetValue(FieldsEnum.Agents, out val) ? (string[])val : null;
            }
            set { Patch[FieldsEnum.Agents] = value; }
        }

        [IgnoreDataMember]
        public bool AgentsHasValue { get { return Patch.ContainsKey(FieldsEnum.Agents); } }

        public string OS
        {
            get
            {
                object val;
                return Patch.TryGetValue(FieldsEnum.OS, out val) ? (string)val : null;
            }
            set { Patch[FieldsEnum.OS] = value; }
        }

        [IgnoreDataMember]
        public bool OSHasValue { get { return Patch.ContainsKey(FieldsEnum.OS); } }
        /// <summary>
        /// Boxed as object. Casting back to bool? turns a stored null into null, so IsActive = null
        /// gives null with IsActiveHasValue true.
        /// </summary>
        public bool? IsActive
        {
            get
            {
                object val;
                return Patch.TryGetValue(FieldsEnum.IsActive, out val) ? (bool?)val : null;
            }
            set { Patch[FieldsEnum.IsActive] = value; }
        }

        [IgnoreDataMember]
        public bool IsActiveHasValue { get { return Patch.ContainsKey(FieldsEnum.IsActive); } }

        public string AgentVersion
        {
            get
            {
                object val;
                return Patch.TryGetValue(FieldsEnum.AgentVersion, out val) ? (string)val : null;
            }
            set { Patch[FieldsEnum.AgentVersion] = value; }
        }

        [IgnoreDataMember]
        public bool AgentVersionHasValue { get { return Patch.ContainsKey(FieldsEnum.AgentVersion); } }
    }
}
