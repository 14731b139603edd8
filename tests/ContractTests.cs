using System.Linq;
using System.ServiceModel.Description;
using SOLBELOR.RequestResponseManager;
using SOLBELOR.WsClientLibrary.SolbelorExternalInterfaceClient;
using Xunit;

namespace SOLBELOR.Tests
{
    public class ContractTests
    {
        [Fact]
        public void ProxyOperationsCarryTheContractClasses()
        {
            var contract = ContractDescription.GetContract(typeof(ISolbelorExternalInterface));
            var login = contract.Operations.Find("Login");
            Assert.Equal(typeof(LoginRequest), login.SyncMethod.GetParameters().Single().ParameterType);
            Assert.Equal(typeof(LoginResponse), login.SyncMethod.ReturnType);
            Assert.Equal("http://tempuri.org/ISolbelorExternalInterface/Login", login.Messages[0].Action);
        }
    }
}
