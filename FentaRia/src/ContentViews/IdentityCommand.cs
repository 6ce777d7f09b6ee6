/*
 * Declares IdentityCommandDelegate, a callback that takes one string command parameter.
 */
namespace FentaRia.ContentViews
{
    public delegate void IdentityCommandDelegate(string objCommandParameter);
}
