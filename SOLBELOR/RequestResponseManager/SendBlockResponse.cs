/*
 * Response contract returned for a sent block, adding no members to Response.
 */
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class SendBlockResponse : Response
    {
    }
}
