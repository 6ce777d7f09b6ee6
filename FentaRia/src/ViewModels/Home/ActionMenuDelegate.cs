/*
 * Callback type carrying one bool, IsClick, and returning nothing.
 */
namespace FentaRia.ViewModels.Home
{
    public delegate void ActionMenuDelegate(bool IsClick);
}
