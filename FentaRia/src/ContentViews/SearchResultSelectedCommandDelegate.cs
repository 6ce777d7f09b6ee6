/*
 * Callback type for search-result selection, receiving an untyped object command parameter.
 */
namespace FentaRia.ContentViews
{
    public delegate void SearchResultSelectedCommandDelegate(object objCommandParameter);
}
