using System.Collections.Generic;

namespace SOLBELOR.LoginClientManager
{
    /// <summary>
    /// The stored logins, keyed by IdLogin.
    /// </summary>
    public class LoginHeaderList : Dictionary<int, LoginHeader>
    {
    }
}
