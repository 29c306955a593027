/*
 * Keeps a key-value table per thread, created lazily on the first write.
 */
namespace Caramel
{
    using System.Collections;

    /// <summary>
    /// Stores and acquires data specific to thread and context.
    /// </summary>
    public class ThreadLocalStorage : ILocalStorage
    {
        /// <summary>
        /// ThreadStatic gives each thread its own field, which starts as null on every thread.
        /// </summary>
        [System.ThreadStatic]
        private static Hashtable Hashtable;

        #region Members of ILocalStorage

        public object this[object key]
        {
            get
            {
                // Reading before any write on this thread returns null, as does reading a missing
                // key.
                if (Hashtable == null) return null;
                return Hashtable[key];
            }
            set
            {
                if (Hashtable == null)
                    Hashtable = new Hashtable();
                Hashtable[key] = value;
            }
        }

        public void Clear()
        {
            if (Hashtable == null) return;
            Hashtable.Clear();
        }


        #endregion
    }
}
