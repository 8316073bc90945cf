/*
 * Turns an exception into a SOAP fault whose code is "Client" or "Server", chosen by the
 * exception's exact type. Only Server faults are written to the database log, with the operation
 * name and stack trace. The fault detail is a Description whose Text holds the exception message.
 */
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.ServiceClient.Web;
using ServiceStack.ServiceModel.Support;
using ServiceStack.Validation;
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;

using ValidationError = ServiceStack.Validation.ValidationError;

namespace welvoDor.Host
{
    public static class MessageFaultGenerator
    {
        public static MessageFault CreateMessageFault(Exception exception, IDbLogManager manager, string operationName)
        {
            var exceptionType = exception.GetType();
            var intDescription = new Description()
            {
                Text = exception.Message
            };
            // Matching is on the exact type, so an ArgumentNullException is not found in the
            // Client list and becomes a Server fault even though ArgumentException is listed.
            var faultCode = GetFaultCode(exceptionType);

            if (faultCode == "Server")
            {
                // Message and stack trace are concatenated with no separator, and the source is
                // the operation name prefixed with "zenriVia.".
                manager.Add("3-Error", 0,
                    $"zenriVia.{operationName}",
                    $"{exception.Message}{exception.StackTrace}");
            }

            // The reason text is always "Error". The detail is serialized with an XmlSerializer
            // for Description, the exception's full type name is passed as the fault actor, and
            // the node is empty.
            return MessageFault.CreateFault(
                new FaultCode(faultCode),
                new FaultReason(new FaultReasonText("Error", System.Globalization.CultureInfo.InvariantCulture)),
                intDescription,
                new XmlSerializerWrapper(intDescription.GetType()),
                exceptionType.ToString(),
                "");
        }
        private static string GetFaultCode(Type exceptionType)
        {            string faultCode;
            // ValidationError is the type that SoapServiceRunner throws when a request fails
            // validation.
            var client = new List<Type>() {
                typeof(ValidationError),
                typeof(ArgumentException),
                typeof(UserLoginException),
                typeof(AuthenticationException),
                typeof(AccessDeniedException),
                typeof(ConditionException),
                typeof(NotFoundException),
                typeof(DirectoryNotFoundException) };

            if (client.Contains(exceptionType))
                faultCode = "Client";
            else
                faultCode = "Server";
            
            return faultCode;
        }
        public class Description
        {
            /// <summary>
            /// Makes Text an XML attribute of the detail element rather than a child element.
            /// </summary>
            [System.Xml.Serialization.XmlAttribute]
            public string Text { get; set; }
        }
    }
}
