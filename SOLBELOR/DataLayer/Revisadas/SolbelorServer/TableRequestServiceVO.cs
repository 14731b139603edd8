/*
 * Holds a request count for a web service address: an id, the IP as text, a counter and a date,
 * each a plain field behind a property.
 */
using System;

namespace SOLBELOR.DataLayer.Revisadas.SolbelorServer
{
    public class TableRequestServiceVO
    {
        #region Propiedades
        private int idRequestService;
        public int IdRequestService
        {
            get { return idRequestService; }
            set { idRequestService = value; }
        }

        private string ipWebService;
        public string IpWebService
        {
            get { return ipWebService; }
            set { ipWebService = value; }
        }

        /// <summary>
        /// The count is only stored; this class never increments it.
        /// </summary>
        private int countRequest;
        public int CountRequest
        {
            get { return countRequest; }
            set { countRequest = value; }
        }

        /// <summary>
        /// DateTime.MinValue until set.
        /// </summary>
        private DateTime dateRequest;
        public DateTime DateRequest
        {
            get { return dateRequest; }
            set { dateRequest = value; }
        }
        #endregion
    }
}
