/*
 * Holds one named parameter: its id, name, value and description as text, plus default and active
 * flags and a registration date.
 */
using System;

namespace SOLBELOR.DataLayer
{
    public class TableParameterVO
    {
        #region Propiedades
        private int _idParameter;
        public int IdParameter
        {
            get { return _idParameter; }
            set { _idParameter = value; }
        }



        /// <summary>
        /// IsDefault and Active are independent flags, and both are false until set.
        /// </summary>
        private bool _isDefault;
        public bool IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }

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

        /// <summary>
        /// Kept as a string; nothing here parses or converts it.
        /// </summary>
        private string _value;
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Holds the parameter's name. The class does not enforce that names or ids are unique.
        /// </summary>
        private string _parameter;
        public string Parameter
        {
            get { return _parameter; }
            set { _parameter = value; }
        } 
        #endregion
    }
}
