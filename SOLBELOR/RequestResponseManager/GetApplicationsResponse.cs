/*
 * Response contract returning a list of TableApplicationVO items from the data layer. The list is
 * not created here, so it stays null until assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SOLBELOR.DataLayer;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class GetApplicationsResponse : Response
    {
        private List<TableApplicationVO> applicationList;

        [DataMember]
        public List<TableApplicationVO> ApplicationList
        {
            get { return applicationList; }
            set { applicationList = value; }
        }
    }
}
