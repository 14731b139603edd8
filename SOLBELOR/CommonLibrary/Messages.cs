/*
 * Delegate signatures for reporting messages: typed info text, one message or a batch, a
 * parameterless callback and a generic one-argument callback.
 */
using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary
{
	public delegate void GeneralInfoDelegate(MessageType pMessageType, string text);

	public delegate void GenericCallMethodDelegate<T>(T pParameter);

	public delegate void MethodInvoker();

	public delegate void NewMessageDelegate(string pMessage);

	public delegate void NewMessagesDelegate(List<string> messages);
}
