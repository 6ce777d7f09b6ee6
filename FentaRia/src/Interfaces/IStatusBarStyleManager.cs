/*
 * Status bar theming contract; SetColoredStatusBar takes its colour as a hex string.
 */
namespace FentaRia.Interfaces
{
    public interface IStatusBarStyleManager
    {
        void SetLightTheme();
        void SetDarkTheme();
        void SetColoredStatusBar(string hexColor);
        void SetWhiteStatusBar();
    }
}
