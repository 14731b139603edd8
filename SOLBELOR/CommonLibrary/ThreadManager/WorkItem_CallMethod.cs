/*
 * Pairs an object with a delegate as a work item. Execute passes the item's ObjState and that
 * object, typed by objType, to the delegate.
 */
namespace SOLBELOR.CommonLibrary.ThreadManager
{
    public class WorkItem_CallMethod<objType> : WorkItemBase
    {
        public delegate void CallMethod(ObjectState objState, objType obj);

        private objType _obj = default(objType);
        private CallMethod _method = null;

        public WorkItem_CallMethod(objType obj, CallMethod method)
        {
            _method = method;
            _obj = obj;
        }

        override public void Execute()
        {
            _method(ObjState, _obj);
        }
    }
}
