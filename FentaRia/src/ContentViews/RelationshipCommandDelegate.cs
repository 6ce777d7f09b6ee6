/*
 * Callback type for relationship choice, taking its command parameter as a string.
 */
namespace FentaRia.ContentViews
{
    public delegate void RelationshipCommandDelegate(string objCommandParameter);
}
