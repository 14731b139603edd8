/*
 * Response contract with no members of its own beyond those of Response.
 */
using System.Runtime.Serialization;


namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class LogoutResponse : Response
    {

    }
}
