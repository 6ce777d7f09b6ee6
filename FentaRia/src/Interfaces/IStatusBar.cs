/*
 * Platform contract to hide or show the status bar.
 */
namespace FentaRia.Interfaces
{
    public interface IStatusBar
    {
        void HideStatusBar();
        void ShowStatusBar();
    }
}
