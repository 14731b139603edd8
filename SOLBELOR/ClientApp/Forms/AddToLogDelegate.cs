/*
 * Declares a callback that logs a message with its type and description.
 */
using SOLBELOR.CommonLibrary;

namespace SOLBELOR.ClientApp.Forms
{
    public delegate void AddToLogDelegate(MessageType pMessageType,string pMessage,string pDescription);
}
