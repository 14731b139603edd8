/*
 * Holds one configuration entry as a module name, a parameter name and its value, each set by the
 * constructor and readable or replaceable through a matching property.
 */
using System;

namespace SOLBELOR.CommonLibrary.AppConfiguration
{
    /// <summary>
    /// @name : Parameter
    /// @brief : Clase de apoyo para accesar a una tabla
    /// </summary>
    public class Parameter
    {
        private string _module;
        private string _parameter;
        private string _value;

        /// <summary>
        /// Stores the three arguments exactly as given, with no checks, so null or empty values
        /// pass straight through to the properties.
        /// </summary>
        public Parameter(String module, String parameter, String value)
        {
            _module = module;
            _parameter = parameter;
            _value = value;
        }

        public String propertyModule
        {
            get { return _module; }
            set { _module = value; }
        }

        public String propertyParameterName
        {
            get { return _parameter; }
            set { _parameter = value; }
        }

        public String propertyParameterValue
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
