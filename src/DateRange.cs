/*
 * Holds an immutable pair of start and end times and derives the time between them.
 */
namespace Caramel
{
    using System;

    [Serializable]
    public struct DateRange
    {
        #region Fields

        private DateTime _start;
        private DateTime _end;

        #endregion 

        #region Constructors

        /// <summary>
        /// Stores both values exactly as given, without checking or reordering them.
        /// </summary>
        public DateRange(DateTime start, DateTime end)
        {
            _start = start;
            _end = end;
        }

        #endregion Constructors

        #region Properties

        public DateTime Start
        {
            get { return _start; }
        }

        public DateTime End
        {
            get { return _end; }
        }

        public TimeSpan Span
        {
            // End minus Start, e.g. 09:00 to 11:30 gives 2:30; the result is negative when End is
            // earlier than Start.
            get { return End - Start; }
        }

        #endregion Properties
    }
}
