using System;
using System.Collections.Generic;

namespace FentaRia.Models
{
    /// <summary>
    /// The free slots of one day, as the availableslots route groups them.
    /// </summary>
    public class DateSlotModel
    {
        public DateTime date { get; set; }
        public List<Slots> slots { get; set; }
    }

    public class Slots
    {
        public DateTime dateTime { get; set; }
    }

    /// <summary>
    /// Asks the server to hold one slot while the booking is completed.
    /// </summary>
    public class SlotLockRequestModel
    {
        public DateTime DateTime { get; set; }
        public int LocationID { get; set; }
        public int ResourceID { get; set; }
    }

    public class SlotLockResponseModel
    {
        public int lockID { get; set; }
        /// <summary>
        /// How long the lock holds, in minutes.
        /// </summary>
        public int ttl { get; set; }
    }
}
