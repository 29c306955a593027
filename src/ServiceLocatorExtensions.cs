namespace Caramel
{
    using CommonServiceLocator;

    /// <summary>
    /// Defines a set of extension methods for <see cref="IServiceLocator"/>.
    /// </summary>
    public static class ServiceLocatorExtensions
    {
        /// <summary>
        /// Attempts to locate an instance of the specified service; if it cannot be located a null reference is returned.
        /// </summary>
        /// <typeparam name="T">The type of service to attempt to locate.</typeparam>
        /// <param name="locator">The service locator.</param>
        /// <returns>An instance of the requested service.</returns>
        public static T TryGetInstance<T>(this IServiceLocator locator)
        {
            try
            {
                return locator.GetInstance<T>();
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// Attempts to locate an instance of the specified service; if it cannot be located a null reference is returned.
        /// </summary>
        /// <typeparam name="T">The type of service to attempt to locate.</typeparam>
        /// <param name="locator">The service locator.</param>
        /// <param name="key">The unique key to use in locating the service instance.</param>
        /// <returns>An instance of the requested service.</returns>
        public static T TryGetInstance<T>(this IServiceLocator locator, string key)
        {
            try
            {
                return locator.GetInstance<T>(key);
            }
            catch (ActivationException)
            {
                return default(T);
            }
        }
    }
}
