/*
 * Wraps a UserInfo in a GenericIdentity named by the user's email. Serialization is allowed only
 * across app domains, and there the object is written as a plain GenericIdentity with the same
 * name and authentication type, so UserInfo is not carried over.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Principal;


namespace ZALNETIA.Common.Security
{
    [Serializable]
	public class PersonIdentity: GenericIdentity, ISerializable
    {
        public PersonIdentity(UserInfo userInfo): base(userInfo.Email)
        {
            UserInfo = userInfo;
        }
        
        public UserInfo UserInfo { get; private set; }

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (context.State == StreamingContextStates.CrossAppDomain)
			{
				GenericIdentity gi = new GenericIdentity(Name, AuthenticationType);

				// SetType makes the receiving side build a GenericIdentity, not a PersonIdentity.
				info.SetType(gi.GetType());

				MemberInfo[] mis = FormatterServices.GetSerializableMembers(gi.GetType());
				Object[] obj = FormatterServices.GetObjectData(gi, mis);

				for (int i = 0; i < mis.Length; i++)
					info.AddValue(mis[i].Name, obj[i]);
			}
			else
			{
				throw new InvalidOperationException("Serialization is not supported.");
			}
		}
	}
}
