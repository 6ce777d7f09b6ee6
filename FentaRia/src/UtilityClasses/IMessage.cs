/*
 * Contract for showing a message as a short, long, top or bottom alert.
 */
namespace FentaRia.UtilityClasses
{
    public interface IMessage
    {
        void LongAlert(string message);

        void ShortAlert(string message);

        void LongTopAlert(string message);

        void LongBottomAlert(string message);
    }
}
