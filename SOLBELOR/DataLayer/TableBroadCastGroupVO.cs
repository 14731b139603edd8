/*
 * Links a group id to a broadcast id as two plain ints, both 0 until set.
 */
namespace SOLBELOR.DataLayer
{
    public class TableBroadCastGroupVO
    {
        #region Propiedades
        private int _groupId;
        public int GroupId
        {
            get { return _groupId; }
            set { _groupId = value; }
        }

        private int _broadCastId;
        public int BroadCastId
        {
            get { return _broadCastId; }
            set { _broadCastId = value; }
        }
        #endregion
    }
}
