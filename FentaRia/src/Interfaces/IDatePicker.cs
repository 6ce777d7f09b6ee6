/*
 * Date picker contract: an awaitable picker fed a date string, plus a selection event.
 */
using System;
using System.Threading.Tasks;

namespace FentaRia.Interfaces
{
    public interface IDatePicker
    {
        Task<DateTime> ShowDatePicker(string dateSelected);
        event DateSelectedCommandDelegate DateSelectedCommand;
    }
}
