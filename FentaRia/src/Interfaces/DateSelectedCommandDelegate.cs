/*
 * Callback type for date selection with an object parameter; IDatePicker's event uses it.
 */
namespace FentaRia.Interfaces
{
    public delegate void DateSelectedCommandDelegate(object objCommandParameter);
}
