/*
 * Declares a callback that receives a batch of new message strings.
 */
using System.Collections.Generic;
using SOLBELOR.CommonLibrary;

namespace SOLBELOR.ClientApp.Forms
{
    public delegate void InvokeNewMesssagesDelegate(List<string> messages);
}
