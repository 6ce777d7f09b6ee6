/*
 * Callback type that takes no parameters and returns nothing.
 */
namespace FentaRia.Views.Home
{
    public delegate void OpenPageCoomandDelegate();
}
