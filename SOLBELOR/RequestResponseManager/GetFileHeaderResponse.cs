/*
 * Response contract that adds no members to those of Response.
 */
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class GetFileHeaderResponse : Response
    {

    }
}
