namespace Caramel
{
    /// <summary>
    /// Defines a base decorator implementation with a target property.
    /// </summary>
    /// <typeparam name="T">The type of the target.</typeparam>
    public class Decorator<T> : IDecorator<T>
    {
        #region Constructors

        /// <summary>
        /// Target is not checked for null and can be replaced later through the public setter.
        /// </summary>
        public Decorator(T target)
        {
            Target = target;
        }

        #endregion Constructors

        #region Members of IDecorator<T>

        public T Target
        {
            get; set;
        }

        #endregion Members of IDecorator<T>
    }
}
