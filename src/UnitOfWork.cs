namespace Caramel
{
    using System;
    using System.Collections.Generic;
    using CommonServiceLocator;

    /// <summary>
    /// <para>
    /// A static member for accessing the ambient <see cref="IUnitOfWork">unit of work</see> context.
    /// </para>
    /// </summary>
    public static class UnitOfWork
    {
        #region Fields

        /// <summary>
        /// The stack of active units of work lives in LocalStorage.Current under this key, so its
        /// scope is that storage's scope.
        /// </summary>
        private static readonly string CurrentUnitOfWorkStackKey = "__CurrentUnitOfWorkStack__";
        #endregion Fields

        #region Methods

        /// <summary>
        /// Begin a new <see cref="IUnitOfWork">unit of work</see>
        /// </summary>
        /// <returns>Instance of <see cref="IUnitOfWork">IUnitOfWork</see></returns>
        public static IUnitOfWork Begin()
        {
            // A null name is passed to the factory.
            return Begin(null);
        }

        /// <summary>
        /// Begin a new <see cref="IUnitOfWork">unit of work</see> using the specified factory name.
        /// </summary>
        /// <param name="name">The unit of work factory name matching the configured or registered factory.</param>
        /// <returns>Instance of <see cref="IUnitOfWork">IUnitOfWork</see></returns>
        public static IUnitOfWork Begin(string name)
        {
            // This pushes onto the stack, so it nests inside any current unit of work.
            Current = GetCurrentUnitOfWorkFactory().Create(name);
            return Current;
        }

        /// <summary>
        /// Begin a new <see cref="IUnitOfWork">unit of work</see> that is read-only.
        /// </summary>
        /// <returns>
        /// Returns the new read-only unit of work, which becomes the current unit of work.
        /// </returns>
        public static IUnitOfWork BeginReadOnly()
        {
            return BeginReadOnly(null);
        }

        /// <summary>
        /// Begin a new <see cref="IUnitOfWork">unit of work</see> that is read-only using the specified factory name.
        /// </summary>
        /// <returns>
        /// Returns the new read-only unit of work, which becomes the current unit of work.
        /// </returns>
        public static IUnitOfWork BeginReadOnly(string name)
        {
            Current = GetCurrentUnitOfWorkFactory().CreateReadOnly(name);
            return Current;
        }

        /// <summary>
        /// Gets the current <see cref="IUnitOfWork">unit of work</see>.
        /// </summary>
        public static IUnitOfWork Current
        {
            get
            {
                // The value is null when nothing has been begun or everything has been disposed.
                // Repository relies on this null to decide whether to open its own unit of work.
                var stack = LocalStorage.Current[CurrentUnitOfWorkStackKey] as Stack<UnitOfWorkTracker>;
                if (stack == null || stack.Count == 0) return null;

                // The innermost, most recently begun unit of work wins.
                return stack.Peek().UnitOfWork;
            }
            private set
            {
                var stack = LocalStorage.Current[CurrentUnitOfWorkStackKey] as Stack<UnitOfWorkTracker>;
                // The stack is created lazily on the first Begin.
                if (stack == null) stack = new Stack<UnitOfWorkTracker>();

                // Each tracker starts with a usage count of 1.
                stack.Push(new UnitOfWorkTracker { UnitOfWork = value });
                // The stack is stored back because a new one may have just been created.
                LocalStorage.Current[CurrentUnitOfWorkStackKey] = stack;
            }
        }

        /// <summary>
        /// Called by a <see cref="IUnitOfWork">UnitOfWork</see> instance to dispose itself.
        /// </summary>
        /// <param name="work">An instance of <see cref="IUnitOfWork">UnitOfWork</see>.</param>
        public static void DisposeOfUnitOfWork(IUnitOfWork work)
        {
            // If no stack exists yet, nothing happens.
            var stack = LocalStorage.Current[CurrentUnitOfWorkStackKey] as Stack<UnitOfWorkTracker>;

            if (stack != null)
            {
                // The top entry is removed, so units of work must be disposed in the reverse order
                // of Begin. Pop on an empty stack throws InvalidOperationException.
                var tracker = stack.Pop();
                ReferenceEquals(tracker, work);
            }
        }

        /// <summary>
        /// Allows for a closure to be executed within the current <see cref="IUnitOfWork">unit of work</see> context.
        /// </summary>
        /// <param name="action">
        /// <para>
        /// Defines an action within a <see cref="IUnitOfWork">unit of work</see> in which data access and/or manipulation
        /// can occur.
        /// </para>
        /// <para>
        /// Note: The <see cref="IUnitOfWork.Commit">Commit</see> method is never used.
        /// </para>
        /// </param>
        public static void ReadOnly(Action action)
        {
            ReadOnly(work => action());
        }

        /// <summary>
        /// Allows for a closure to be executed within the current <see cref="IUnitOfWork">unit of work</see> context.
        /// </summary>
        /// <param name="action">
        /// <para>
        /// Defines an action within a <see cref="IUnitOfWork">unit of work</see> in which data access and/or manipulation
        /// can occur. The <see cref="IUnitOfWork">unit of work</see> is passed as an argument via the delegate.
        /// </para>
        /// <para>
        /// Note: The <see cref="IUnitOfWork.Commit">Commit</see> method is never used.
        /// </para>
        /// </param>
        public static void ReadOnly(Action<IUnitOfWork> action)
        {
            // Commit is never called. Disposal at the end of the using block runs whether the
            // action succeeds or throws.
            using (var unitOfWork = BeginReadOnly())
            {
                try
                {
                    action(unitOfWork);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Allows for a closure to be executed within the current <see cref="IUnitOfWork">unit of work</see> context.
        /// </summary>
        /// <param name="action">
        /// <para>
        /// Defines an action within a <see cref="IUnitOfWork">unit of work</see> in which data access and/or manipulation
        /// can occur.
        /// </para>
        /// <para>
        /// Note: The <see cref="IUnitOfWork.Commit">Commit</see> method is never used.
        /// </para>
        /// </param>
        public static TReturn ReadOnly<TReturn>(Func<TReturn> action)
        {
            return ReadOnly(work => action());
        }

        /// <summary>
        /// Allows for a closure to be executed within the current <see cref="IUnitOfWork">unit of work</see> context.
        /// </summary>
        /// <param name="action">
        /// <para>
        /// Defines an action within a <see cref="IUnitOfWork">unit of work</see> in which data access and/or manipulation
        /// can occur. The <see cref="IUnitOfWork">unit of work</see> is passed as an argument via the delegate.
        /// </para>
        /// <para>
        /// Note: The <see cref="IUnitOfWork.Commit">Commit</see> method is never used.
        /// </para>
        /// </param>
        public static TReturn ReadOnly<TReturn>(Func<IUnitOfWork, TReturn> action)
        {
            // Disposal comes after the result is produced, and it pops this unit of work off the
            // stack.
            using (var unitOfWork = BeginReadOnly())
            {
                try
                {
                    return action(unitOfWork);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Allows for a closure to be executed within the current <see cref="IUnitOfWork">unit of work</see> context.
        /// </summary>
        /// <param name="action">Defines an action withi na <see cref="IUnitOfWork">unit of work</see>
        /// in which data access and/or manipulation can occur.</param>
        public static void Commit(Action action)
        {
            Commit(work => action());
        }

        /// <summary>
        /// Allows for a closure to be executed within the current <see cref="IUnitOfWork">unit of work</see> context.
        /// </summary>
        /// <param name="action">
        /// <para>
        /// Defines an action within a <see cref="IUnitOfWork">unit of work</see> in which data access and/or manipulation
        /// can occur. The <see cref="IUnitOfWork">unit of work</see> is passed as an argument via the delegate.
        /// </para>
        /// <para>
        /// A call to <see cref="IUnitOfWork.Rollback"/> occurs if an exception is thrown.
        /// </para>
        /// </param>
        public static void Commit(Action<IUnitOfWork> action)
        {
            // This always begins a new unit of work, nested inside the current one if there is
            // one.
            using (var unitOfWork = Begin())
            {
                try
                {
                    action(unitOfWork);
                    // Commit sits inside the try, so a failing commit is also rolled back.
                    unitOfWork.Commit();
                }
                catch
                {
                    // Rollback comes before disposal, and the original exception is rethrown with
                    // its stack trace.
                    unitOfWork.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// <para>
        /// Defines an action within a <see cref="IUnitOfWork">unit of work</see> in which data access and/or manipulation
        /// can occur.
        /// </para>
        /// </summary>
        public static TReturn Commit<TReturn>(Func<TReturn> action)
        {
            return Commit(work => action());
        }

        /// <summary>
        /// <para>
        /// Defines an action within a <see cref="IUnitOfWork">unit of work</see> in which data access and/or manipulation
        /// can occur. The <see cref="IUnitOfWork">unit of work</see> is passed as an argument via the delegate.
        /// </para>
        /// </summary>
        public static TReturn Commit<TReturn>(Func<IUnitOfWork, TReturn> action)
        {
            using (var work = Begin())
            {
                try
                {
                    // The result is computed before the commit. It is discarded if the commit
                    // throws.
                    var result = action(work);
                    // On failure, the same rollback-then-rethrow order applies as in
                    // Commit(Action<IUnitOfWork>).
                    work.Commit();
                    return result;
                }
                catch
                {
                    work.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// No fallback exists here: a missing registration makes Begin fail. Replace
        /// GetCurrentUnitOfWorkFactory to supply a factory another way.
        /// </summary>
        private static IUnitOfWorkFactory GetCurrentUnitOfWorkFactoryInstance()
        {
            return ServiceLocator.Current
                .GetInstance<IUnitOfWorkFactory>();
        }

        /// <summary>
        /// Property for resolving the current <see cref="IUnitOfWorkFactory">IUnitOfWorkFactory</see>.
        /// </summary>
        public static Func<IUnitOfWorkFactory> GetCurrentUnitOfWorkFactory = () =>
            GetCurrentUnitOfWorkFactoryInstance();

        #endregion Methods

        #region Membes

        /// <summary>
        /// Contains an instance of <see cref="IUnitOfWork">UnitOfWork</see> with a usage count.
        /// </summary>
        private class UnitOfWorkTracker
        {
            /// <summary>
            /// Gets or sets the <see cref="IUnitOfWork">UnitOfWork</see> instance.
            /// </summary>
            public IUnitOfWork UnitOfWork { get; set; }


            /// <summary>
            /// Gets the current usage count of the specified <see cref="IUnitOfWork">UnitOfWork</see> instance.
            /// </summary>
            public int UsageCount { get { return _usageCount; } }

            /// <summary>
            /// Increments the current usage count.
            /// </summary>
            public void IncrementUsageCount()
            {
                _usageCount++;
            }

            /// <summary>
            /// Decrements the current usage count.
            /// </summary>
            public void DecrementUsageCount()
            {
                _usageCount--;
            }

            /// <summary>
            /// The count starts at 1 because each tracker is created by exactly one Begin.
            /// </summary>
            private int _usageCount = 1;
        }

        #endregion
    }
}
