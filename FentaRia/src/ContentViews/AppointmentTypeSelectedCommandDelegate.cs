/*
 * Callback type passed the chosen appointment type as an untyped object.
 */
namespace FentaRia.ContentViews
{
    public delegate void AppointmentTypeSelectedCommandDelegate(object objCommandParameter);
}
