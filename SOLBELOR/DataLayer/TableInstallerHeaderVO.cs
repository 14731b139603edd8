/*
 * Holds an installer package header: its id, its package name and an active flag, each a plain
 * property over a private field.
 */
namespace SOLBELOR.DataLayer
{
    public  class TableInstallerHeaderVO
    {
        #region Propiedades
        private int _idInstallerHeader;
        public int IdInstallerHeader
        {
            get { return _idInstallerHeader; }
            set { _idInstallerHeader = value; }
        }

        private string _packageName;
        public string PackageName
        {
            get { return _packageName; }
            set { _packageName = value; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private bool _active;
        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }
        #endregion
    }
}
