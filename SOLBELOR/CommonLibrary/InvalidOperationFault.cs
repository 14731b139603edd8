using System;
using System.Runtime.Serialization;



namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// The InvalidOperationFault is a serializable custom 
    /// exception that contains a system exception.
    /// 
    /// NOTE this can be subclassed and used as the base class
    ///      in defining exceptions that span services
    /// </summary>
    [Serializable]
    [DataContract]
    public class InvalidOperationFault
    {
        InvalidOperationException _exception;

        /// <summary>
        /// public property wrapping exception system type 
        /// that will be used to pass exception
        /// across the wire
        /// </summary>
        [DataMemberAttribute]
        public InvalidOperationException Exception
        {
            get { return _exception; }
            private set { _exception = value; }
        }
        /// <summary>
        /// constructor of custom exception copies the exception
        /// passed into object parameter
        /// </summary>
        /// <param name="e">Standard C# invalid
        /// operation exception</param>
        public InvalidOperationFault(InvalidOperationException e)
        {
            // Only this constructor assigns the wrapped exception, because the setter is private.
            // A null argument is stored as given.
            Exception = e;
        }
    }

}
