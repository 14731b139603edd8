/*
 * Declares a callback that looks up a control by name, returning object.
 */
using SOLBELOR.CommonLibrary;


namespace SOLBELOR.ClientApp.Forms
{
    public delegate object GetControlByNameDelegate(string pControlName, string pReturnValue);
}
