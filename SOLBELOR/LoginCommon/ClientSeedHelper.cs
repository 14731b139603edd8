using System;
using SOLBELOR.CommonLibrary;

namespace SOLBELOR.LoginCommon
{
    /// <summary>
    /// Identifies this running client to the service: every request carries ClientId as its
    /// ClientSeed. It is made once when the program first asks for it and stays the same until
    /// the program ends.
    /// </summary>
    public class ClientSeedHelper : SingletonGeneric<ClientSeedHelper>
    {
        private readonly string _clientId = Guid.NewGuid().ToString("N");

        public string ClientId
        {
            get { return _clientId; }
        }
    }
}
