/*
 * Turns an exception into a SoapException for a web service reply. The exception's kind picks the
 * message text and a type label. Authentication failures and unrecognized exceptions are written
 * to WebServiceLog; the other known kinds are not. The message becomes the Text attribute of a
 * Description element inside the SOAP detail node, and the label picks a server or client fault
 * code.
 */
using System;
using System.Web.Services.Protocols;
using zenriVia.Application.Exceptions;
using zenriVia.Application.ManagementObjects;
using zenriVia.Application.My.Resources;
using zenriVia.Application.DataObjects;

namespace zenriVia.AppCode
{
    public class SoapExceptionGenerator
    {
        public SoapExceptionGenerator()
        {
        }

        /// <summary>
        /// AuthenticationData must be non-null when ex is an AuthenticationException, because its
        /// PassCode is read for the log.
        /// </summary>
        public static SoapException GetSOAPException(AuthenticationData AuthenticationData, Exception ex, string Source = null)
        {
            SoapException objException;
            // Starts as the full runtime type name. The authentication and UserException branches
            // keep that name, and it ends up as the fault actor.
            string exType = ex.GetType().ToString();
            string SOAPMessage;

            // По разные обработки на различните excpetions
            if (ex is AuthenticationException)
            {
                SOAPMessage = ex.Message;
                // Only the generic auth-failure text is replaced by the invalid-user text; any
                // other authentication message passes through unchanged.
                if (SOAPMessage == MessageStrings.AuthFailed)
                    SOAPMessage = MessageStrings.InvalidUser;
                // Write log
                WebServiceLog.ErrorLog(AuthenticationData, ref ex, Source, false, AuthenticationData.PassCode);
            }
            else if (ex is zenriVia.Application.ConditionException)
            {
                exType = "ConditionException";
                SOAPMessage = ((zenriVia.Application.ConditionException)ex).GetMessage();
            }
            else if (ex is LoadException)
            {
                exType = "LoadException";
                SOAPMessage = ((LoadException)ex).Message;
            }
            else if (ex is zenriVia.Application.Exceptions.UserException)
            {
                SOAPMessage = ex.Message.ToString();
            }
            else if (ex is UpdateException)
            {
                exType = "UpdateException";
                SOAPMessage = ((UpdateException)ex).Message;
            }
            else
            {
                // Logging happens before the COM check, so COM errors are logged too.
                WebServiceLog.ErrorLog(AuthenticationData, ref ex, Source, true, "3-Error");
                // COM errors keep their own message; every other unknown exception sends only the
                // generic internal-error text.
                if (exType == "System.Runtime.InteropServices.COMException")
                {
                    exType = "PragmaticFramework";
                    SOAPMessage = ex.Message;
                }
                else
                {
                    exType = "InternalException";
                    SOAPMessage = MessageStrings.InternalError;
                }
            }

            // Създаване на XML node за Exception
            var objXMLDoc = new System.Xml.XmlDocument();
            // The detail element name and namespace come from SoapException.DetailElementName, so
            // the node serves as the fault detail.
            var rootNode = objXMLDoc.CreateNode(System.Xml.XmlNodeType.Element, SoapException.DetailElementName.Name, SoapException.DetailElementName.Namespace);
            System.Xml.XmlNode ErrorXml = objXMLDoc.CreateNode(System.Xml.XmlNodeType.Element, "Description", string.Empty);
            var objAttrib = objXMLDoc.CreateAttribute("Text");
            objAttrib.Value = SOAPMessage;
            ErrorXml.Attributes.Append(objAttrib);
            rootNode.AppendChild(ErrorXml);

            // Основен exception
            objException = new SoapException("Error", exType == "InternalException" || exType == "PragmaticFramework" ? SoapException.ServerFaultCode : SoapException.ClientFaultCode, exType, rootNode);
            return objException;
        }
    }
}
