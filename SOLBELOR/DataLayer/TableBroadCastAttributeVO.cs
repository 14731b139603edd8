/*
 * Names a broadcast attribute by id and name, and flags whether it is a configuration attribute.
 * The properties only store values.
 */
namespace SOLBELOR.DataLayer
{
    public class TableBroadCastAttributeVO
    {
        #region Propiedades
        private int _broadCastAttributeId;
        public int BroadCastAttributeId
        {
            get { return _broadCastAttributeId; }
            set { _broadCastAttributeId = value; }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// False until set.
        /// </summary>
        private bool _isConfig;
        public bool IsConfig
        {
            get { return _isConfig; }
            set { _isConfig = value; }
        } 
        #endregion
    }
}
