/*
 * Callback type for doctor selection, receiving an untyped object command parameter.
 */
namespace FentaRia.ContentViews
{
    public delegate void DoctorSelectedCommandDelegate(object objCommandParameter);
}
