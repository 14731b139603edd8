/*
 * Names one file status by id and text, with an active flag and a registration date, all held in
 * plain properties.
 */
using System;

namespace SOLBELOR.DataLayer
{
    public class TableFileStatusVO
    {
        #region Propiedades
        private int _idFileStatus;
        public int IdFileStatus
        {
            get { return _idFileStatus; }
            set { _idFileStatus = value; }
        }

        private string _fileStatus;
        public string FileStatus
        {
            get { return _fileStatus; }
            set { _fileStatus = value; }
        }

        /// <summary>
        /// False until set, so a new instance reads as inactive.
        /// </summary>
        private bool _active;
        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }

        private DateTime _registeredDate;
        public DateTime RegisteredDate
        {
            get { return _registeredDate; }
            set { _registeredDate = value; }
        }
        #endregion
    }
}
