/*
 * Holds a single integer user id behind a plain get and set property, with no checks.
 */
namespace SOLBELOR.DataLayer.ClientDataLayer
{
    /// <summary>
    /// Description of TableUserDefaultVO.
    /// </summary>
    public class TableUserDefaultVO
    {
        private int _userId;

        public int UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }
    }
}
