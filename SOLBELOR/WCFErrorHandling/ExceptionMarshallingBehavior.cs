using System;
using System.Runtime.Serialization;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace SOLBELOR.WCFErrorHandling
{
    /// <summary>
    /// Client side of the service's exceptions-as-faults: a fault whose detail holds an exception
    /// written with NetDataContractSerializer is thrown on the client as that same exception (for
    /// example SOLBELOR.LoginCommon.SessionException), so callers can catch it by type. Any other
    /// fault goes on as an ordinary FaultException. (Mono's WCF client turns a fault reply into
    /// an exception before the message inspectors run, so there every fault stays a
    /// FaultException.)
    /// </summary>
    public class ExceptionMarshallingBehavior : IEndpointBehavior
    {
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(new ExceptionMarshallingMessageInspector());
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }

    internal class ExceptionMarshallingMessageInspector : IClientMessageInspector
    {
        public object BeforeSendRequest(ref Message request, System.ServiceModel.IClientChannel channel)
        {
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            if (!reply.IsFault)
                return;

            // A message can be read once: the fault is read from a copy, and the reply is
            // replaced by another copy for the normal fault handling.
            MessageBuffer buffer = reply.CreateBufferedCopy(int.MaxValue);
            reply = buffer.CreateMessage();
            Exception vException = ReadException(MessageFault.CreateFault(buffer.CreateMessage(), int.MaxValue));
            if (vException != null)
                throw vException;
        }

        private static Exception ReadException(MessageFault pFault)
        {
            if (!pFault.HasDetail)
                return null;
            try
            {
                using (XmlDictionaryReader vReader = pFault.GetReaderAtDetailContents())
                    return new NetDataContractSerializer().ReadObject(vReader) as Exception;
            }
            catch (SerializationException)
            {
                return null;
            }
            catch (XmlException)
            {
                return null;
            }
        }
    }
}
