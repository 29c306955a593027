/*
 * Declares a settable clock, letting callers supply the current time.
 */
using System;

namespace Caramel {
   public interface ISystemTime {
      DateTime Now { get; set; }
   }
}
