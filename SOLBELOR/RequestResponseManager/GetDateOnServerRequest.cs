/*
 * Request contract with no members of its own beyond those of Request.
 */
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class GetDateOnServerRequest : Request
    {
    }
}
