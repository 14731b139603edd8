/*
 * Response contract with no members beyond those inherited from Response.
 */
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class DownloadCompleteResponse : Response
    {
    }
}
