/*
 * Request contract with a Boolean TestUpload flag, a byte array UploadData and an Int32
 * DownloadFileSize. This class does not require UploadData to be set or empty for either value of
 * the flag.
 */
using System;
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class TestBandWidthRequest : Request
    {
        private Boolean testUpload;
        private Byte[] uploadData;
        private Int32 downloadFileSize;

        [DataMember]
        public Boolean TestUpload
        {
            get { return testUpload; }
            set { testUpload = value; }
        }

        [DataMember]
        public Byte[] UploadData
        {
            get { return uploadData; }
            set { uploadData = value; }
        }

        [DataMember]
        public Int32 DownloadFileSize
        {
            get { return downloadFileSize; }
            set { downloadFileSize = value; }
        }


    }
}
