// Stand-in for the file-exchange server that can't be had (see README): the HTTP side.
// Mono's ServiceHost can't serve the client's MTOM binding, so an HttpListener reads and writes
// the messages with Mono's own MTOM encoder and hands each call to FileExchangeService.
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading;
using System.Xml;

namespace SOLBELOR.StandInServer
{
    /// <summary>
    /// Serves the client's SOAP calls over an HttpListener. A background thread accepts requests
    /// and queues each one on the thread pool, where Handle decodes the MTOM message and strips the
    /// action prefix to find a FileExchangeService method of that name by reflection. It then reads
    /// the req element inside the operation element as that method's parameter type and invokes the
    /// method. An unknown action gets 404 and other failures in Handle get 500, while an exception
    /// thrown by the operation becomes an error response of its return type. ResultBodyWriter wraps
    /// the result, and Send moves the Content-Type line from the encoder's leading MIME headers
    /// into the HTTP header.
    /// </summary>
    public class MtomHost
    {
        private const string ContractNamespace = "http://tempuri.org/";
        private const string ActionPrefix = "http://tempuri.org/ISolbelorExternalInterface/";

        private readonly HttpListener _listener = new HttpListener();
        private readonly FileExchangeService _service;

        public MtomHost(string address, FileExchangeService service)
        {
            _listener.Prefixes.Add(address);
            _service = service;
        }

        public void Start()
        {
            _listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
        }

        private void AcceptLoop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private static MessageEncoder CreateEncoder()
        {
            MtomMessageEncodingBindingElement element = new MtomMessageEncodingBindingElement();
            element.MaxBufferSize = int.MaxValue;
            element.ReaderQuotas.MaxArrayLength = int.MaxValue;
            element.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            element.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
            element.ReaderQuotas.MaxDepth = 64;
            return element.CreateMessageEncoderFactory().Encoder;
        }

        private void Handle(HttpListenerContext context)
        {
            try
            {
                MessageEncoder encoder = CreateEncoder();
                // Mono's MTOM writer puts the MIME headers (with the boundary) at the top of the
                // body, so the encoder is given no content type and reads them from there.
                Message request = encoder.ReadMessage(context.Request.InputStream, int.MaxValue, null);
                string action = request.Headers.Action ?? string.Empty;
                string operation = action.StartsWith(ActionPrefix) ? action.Substring(ActionPrefix.Length) : action;
                MethodInfo method = typeof(FileExchangeService).GetMethod(operation);
                if (method == null)
                {
                    Console.WriteLine("{0:HH:mm:ss} unknown action {1}", DateTime.Now, action);
                    context.Response.StatusCode = 404;
                    context.Response.Close();
                    return;
                }

                Type requestType = method.GetParameters()[0].ParameterType;
                object requestObject;
                using (XmlDictionaryReader reader = request.GetReaderAtBodyContents())
                {
                    reader.ReadStartElement(operation, ContractNamespace);
                    requestObject = new DataContractSerializer(requestType, "req", ContractNamespace).ReadObject(reader);
                }

                object result;
                try
                {
                    result = method.Invoke(_service, new[] { requestObject });
                }
                catch (TargetInvocationException ex)
                {
                    // Any failure inside an operation still answers with the operation's own
                    // response type, flagged as an error.
                    Console.WriteLine("{0:HH:mm:ss} {1} failed: {2}", DateTime.Now, operation, ex.InnerException);
                    var response = (SOLBELOR.RequestResponseManager.Response)Activator.CreateInstance(method.ReturnType);
                    response.IsError = true;
                    response.ErrorCode = "SERVER";
                    response.ErrorDescription = ex.InnerException.Message;
                    response.ErrorException = new Exception(ex.InnerException.Message);
                    result = response;
                }

                Message reply = Message.CreateMessage(MessageVersion.Soap12WSAddressing10, ActionPrefix + operation + "Response",
                    new ResultBodyWriter(operation, method.ReturnType, result));
                reply.Headers.RelatesTo = request.Headers.MessageId;
                Send(context, encoder, reply);
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0:HH:mm:ss} request failed: {1}", DateTime.Now, ex);
                try
                {
                    context.Response.StatusCode = 500;
                    context.Response.Close();
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Moves the MIME header block that Mono's encoder writes at the top of the message into
        /// the HTTP response: its Content-Type line (with the boundary) becomes the HTTP header.
        /// </summary>
        private static void Send(HttpListenerContext context, MessageEncoder encoder, Message reply)
        {
            byte[] written;
            using (MemoryStream ms = new MemoryStream())
            {
                encoder.WriteMessage(reply, ms);
                written = ms.ToArray();
            }

            int headerEnd = IndexOf(written, Encoding.ASCII.GetBytes("\r\n\r\n"));
            string contentType = encoder.ContentType;
            int bodyStart = 0;
            if (headerEnd >= 0 && (StartsWith(written, "MIME-Version:") || StartsWith(written, "Content-Type:")))
            {
                string headers = Encoding.ASCII.GetString(written, 0, headerEnd);
                foreach (string line in headers.Split(new[] { "\r\n" }, StringSplitOptions.None))
                {
                    if (line.StartsWith("Content-Type:", StringComparison.OrdinalIgnoreCase))
                    {
                        contentType = line.Substring("Content-Type:".Length).Trim();
                        bodyStart = headerEnd + 4;
                    }
                }
            }

            context.Response.StatusCode = 200;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = written.Length - bodyStart;
            context.Response.OutputStream.Write(written, bodyStart, written.Length - bodyStart);
            context.Response.Close();
        }

        private static bool StartsWith(byte[] data, string text)
        {
            return data.Length >= text.Length && Encoding.ASCII.GetString(data, 0, text.Length).Equals(text, StringComparison.OrdinalIgnoreCase);
        }

        private static int IndexOf(byte[] data, byte[] pattern)
        {
            for (int i = 0; i + pattern.Length <= data.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            return -1;
        }

        /// <summary>
        /// Writes &lt;Operation&gt;Response with the result as &lt;Operation&gt;Result, in the
        /// contract's namespace, as the client's proxy expects it.
        /// </summary>
        private class ResultBodyWriter : BodyWriter
        {
            private readonly string _operation;
            private readonly Type _resultType;
            private readonly object _result;

            public ResultBodyWriter(string operation, Type resultType, object result) : base(true)
            {
                _operation = operation;
                _resultType = resultType;
                _result = result;
            }

            protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
            {
                writer.WriteStartElement(_operation + "Response", ContractNamespace);
                new DataContractSerializer(_resultType, _operation + "Result", ContractNamespace).WriteObject(writer, _result);
                writer.WriteEndElement();
            }
        }
    }
}
