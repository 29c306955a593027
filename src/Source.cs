namespace Caramel
{
    /// <summary>
    /// Represents a read-only source of the specified <see cref="T">value type</see>.
    /// </summary>
    /// <typeparam name="T">Specifies the value type.</typeparam>
    public class ReadOnlySource<T> : Decorator<ISource<T>>, ISource<T>
    {
        #region Constructors

        /// <summary>
        /// Reads pass through to the target each time, so later changes to the target's Value are
        /// seen.
        /// </summary>
        public ReadOnlySource(ISource<T> target)
            : base(target)
        {
            // intentionally blank
        }

        #endregion Constructors

        #region Members of ISource<T>

        public T Value
        {
            get { return Target.Value; }
            // Always throws NotSupportedException; the wrapped source can still be changed
            // directly.
            set { throw new System.NotSupportedException("Source is read-only."); }
        }

        #endregion Members of ISource<T>
    }

    /// <summary>
    /// Represents a read-write source of the specified <see cref="T">value type</see>.
    /// </summary>
    /// <typeparam name="T">Specifies the value type.</typeparam>
    public class Source<T> : ISource<T>
    {
        #region Constructors

        /// <summary>
        /// Plain holder with no checks; null is allowed for reference types.
        /// </summary>
        public Source(T value)
        {
            Value = value;
        }

        #endregion Constructors

        #region Members of ISource<T>

        public T Value
        {
            get;
            set;
        }

        #endregion Members of ISource<T>
    }
}
