namespace Caramel
{
    using System;
    using CommonServiceLocator;

    /// <summary>
    /// A static member which allows acces to the current local storage.
    /// </summary>
    public static class LocalStorage
    {
        #region Setup/Teardown

        /// <summary>
        /// This one instance is shared by every caller that falls back.
        /// </summary>
        private static readonly ILocalStorage Default = new ThreadLocalStorage();

        public static Func<ILocalStorage> GetCurrent = () =>
        {
            try {
                // Any exception during resolution selects the shared Default instance, unlike
                // FileSystem, which creates a new one.
                return ServiceLocator.Current.GetInstance<ILocalStorage>();
            } catch {
                return Default;
            }
        };

        #endregion

        /// <summary>
        /// Gets the current local storage.
        /// </summary>
        public static ILocalStorage Current
        {
            get { return GetCurrent(); }
        }
    }
}
