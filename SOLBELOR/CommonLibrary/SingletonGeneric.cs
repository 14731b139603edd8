namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// One lazily created instance of T, shared by the whole program.
    /// </summary>
    public class SingletonGeneric<T> where T : class, new()
    {
        private static readonly object _locker = new object();
        private static T _singleton;

        public static T Singleton
        {
            get
            {
                if (_singleton == null)
                    lock (_locker)
                        if (_singleton == null)
                            _singleton = new T();
                return _singleton;
            }
        }
    }
}
