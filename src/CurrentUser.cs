namespace Caramel
{
    using System;
    using System.ComponentModel;
    using System.Security.Principal;
    using System.Threading;
    using CommonServiceLocator;

    /// <summary>
    /// Static member for accessing the current user.
    /// </summary>
    public static class CurrentUser
    {
        /// <summary>
        /// <para>
        /// Resolves the current <see cref="IIdentity">user identity</see> using the 
        /// registered <see cref="IServiceLocator">service locator</see>.
        /// </para>
        /// <para>
        /// <see cref="CurrentUserSourceKey"/> is used to lookup an instance of <see cref="ISource{T}"/>
        /// which can be used to specify the <see cref="IIdentity"/> through the <see cref="ISource{T}.Value">value member</see>. 
        /// If an instance of <see cref="ISource{T}"/> cannot be found, <see cref="Thread.CurrentPrincipal">Thread.CurrentPrincipal.Identity</see>
        /// is returned.
        /// </para>
        /// </summary>
        /// <remarks>
        /// <para>
        /// This can safely be overridden by the delegate:
        /// <code>
        ///     <![CDATA[Func<IIdentity> identity = () => SomeDatabase.Users.Single(User.Identity.Name);
        ///                CurrentUser.Identity = identity;]]>
        /// </code>
        /// </para>
        /// </remarks>
        public static Func<IIdentity> Identity = () =>
        {
            // The lookup is by key, and only an ActivationException counts as "not registered".
            // Any other exception from the locator reaches the caller.
            var source = ServiceLocator
                .Current
                .TryGetInstance<ISource<IIdentity>>(CurrentUserSourceKey);

            // A registered source takes precedence, and its Value is returned as is.
            if (source != null)
                return source.Value;

            // This is the fallback when no ISource<IIdentity> is registered under
            // CurrentUserSourceKey.
            return Thread.CurrentPrincipal.Identity;
        };

        /// <summary>
        /// Specifies a key used to look up an instance of <see cref="ISource{T}">ISource&lt;IIdentity&gt;</see>.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly string CurrentUserSourceKey = "CurrentUserSource";

        /// <summary>
        /// Gets a value indicating whether the current user is authenticated.
        ///</summary>
        public static bool IsAuthenticated
        {
            // Identity runs on every access, so a replaced delegate or a re-registered source
            // takes effect on the next read.
            get { return Identity().IsAuthenticated; }
        }

        /// <summary>
        /// Gets the name of the current authenticated user.
        /// </summary>
        public static string Name
        {
            get { return Identity().Name; }
        }
    }
}
