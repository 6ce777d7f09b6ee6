/*
 * Callback type for medical selection, receiving an untyped object command parameter.
 */
namespace FentaRia.ContentViews
{
    public delegate void MedicalSelectedCommandDelegate(object objCommandParameter);
}
