namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    ///  Class that stores information about the node, for load balance.
    ///  
    /// </summary>
    public class NodeServer
    {
        /// <summary>
        /// Counters and flags start at zero and false; nothing here keeps Up or Down non-negative.
        /// </summary>
        int _down;
        private int _idAppServer;
        private int _up;
        private bool _status;

        /// <summary>
        /// Default constructor
        /// </summary>
        public NodeServer()
        {

        }

        /// <summary>
        /// Gets and sets server status 
        /// </summary>
        public bool Status
        {
            get { return _status; }
            set  {  _status = value; }
        }

        /// <summary>
        /// Gets and sets idAppServer.
        /// </summary>
        public int IdAppServer
        {
            get { return _idAppServer; }
            set { _idAppServer = value; }
        }
         
        /// <summary>
        /// Gets and sets number of Downloads, allocated in 
        /// the AppServer.
        /// </summary>
        public int Down
        {
            // The setters take any value, including negative counts.
            get { return _down; }
            set { _down = value; }
        }

        /// <summary>
        /// Gets and sets number of ups, allocated in 
        /// the AppServer.
        /// </summary>
        public int Up
        {
            get { return _up; }
            set { _up = value; }
        }

        

    }
}
