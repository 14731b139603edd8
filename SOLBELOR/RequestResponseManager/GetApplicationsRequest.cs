/*
 * Request contract with no members of its own, so only what Request carries is sent.
 */
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class GetApplicationsRequest : Request
    {

    }
}
