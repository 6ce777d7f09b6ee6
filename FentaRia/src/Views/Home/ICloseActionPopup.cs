/*
 * Contract with a single method that closes the action popup.
 */
namespace FentaRia.Views.Home
{
    public interface ICloseActionPopup
    {
        void CloseActionPopup();
    }
}
