
namespace EvidenceCenter.Base
{
    /// <summary>
    /// Base of a process-wide registry that is created on first use. The instance is stored before
    /// <see cref="FinalConstruct"/> runs, so code reached from FinalConstruct on the same thread that
    /// asks for the instance again (a circular dependency) gets this same, still finishing, instance
    /// instead of starting a second one. Other threads wait until construction has finished.
    /// </summary>
    public abstract class BaseCircularDependey<T> where T : BaseCircularDependey<T>, new()
    {
        private static readonly object SyncRoot = new object();
        private static T _instance;
        private static volatile bool _constructed;

        public static T Instance
        {
            get
            {
                if (_constructed)
                    return _instance;
                lock (SyncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new T();
                        _instance.FinalConstruct();
                        _constructed = true;
                    }
                    return _instance;
                }
            }
        }

        public static T Me => Instance;

        public static T Get() => Instance;

        public static T GetInstance() => Instance;

        /// <summary>
        /// Runs once, right after the instance is created and stored.
        /// </summary>
        protected abstract void FinalConstruct();
    }
}
