namespace SOLBELOR.CommonLibrary.AppConfiguration
{
    /// <summary>
    /// An application the client can work with. Filled by ToList from the application queries, so
    /// the property names and types are those of the columns.
    /// </summary>
    public class App
    {
        #region Property definition
        private string _Application;
        private string _Alias;
        private bool _Active;

        public int IdApplication { get; set; }

        public string Application
        {
            get
            {
                return _Application;
            }
            set
            {
                _Application = value;
            }
        }

        public string Alias
        {
            get
            {
                return _Alias;
            }
            set
            {
                _Alias = value;
            }
        }

        public bool Active
        {
            get
            {
                return _Active;
            }
            set
            {
                _Active = value;
            }
        }
        #endregion
    }
}
