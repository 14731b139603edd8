/*
 * Response contract returning pending files keyed by Guid, so each Guid appears at most once.
 * DataContractSerializer writes the dictionary as a list of key and value pairs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class PendingFilesResponse : Response
    {
        private Dictionary<Guid, PendingFile> pendingFilesList;

        [DataMember]
        public Dictionary<Guid, PendingFile> PendingFilesList
        {
            get { return pendingFilesList; }
            set { pendingFilesList = value; }
        }


    }
}
