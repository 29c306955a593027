namespace Caramel
{
    using System;
    using CommonServiceLocator;

    public static class SystemTime
    {
        public static Func<DateTime> GetCurrent = () =>
        {
            try {
                // Any exception, including one from resolving the locator, falls back to the local
                // clock.
                return ServiceLocator.Current
                    .GetInstance<ISystemTime>()
                    .Now;
            } catch {
                return DateTime.Now;
            }
        };

        /// <summary>
        /// Gets the <see cref="DateTime">date</see> component of the <see cref="ISystemTime">ISystemTime</see> resolved by the registered ServiceLocator.
        /// </summary>
        public static DateTime Today
        {
            // Date drops the time of day and keeps the Kind of the resolved value.
            get { return GetCurrent().Date; }
        }

        /// <summary>
        /// Gets the <see cref="DateTime">time</see> resolved by the registered ServiceLocator.
        /// </summary>
        public static DateTime Now
        {
            get { return GetCurrent(); }
        }

        /// <summary>
        /// Gets the <see cref="DateTime">time</see> in UTC form resolved by the registered ServiceLocator.
        /// </summary>
        public static DateTime UtcNow
        {
            // ToUniversalTime leaves a Utc value unchanged and treats Unspecified as local time.
            // This matters when a registered ISystemTime supplies the value.
            get { return GetCurrent().ToUniversalTime(); }
        }
    }
}
