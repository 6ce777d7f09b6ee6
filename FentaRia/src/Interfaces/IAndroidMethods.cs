/*
 * Platform contract exposing a single call that closes the app.
 */
namespace FentaRia.Interfaces
{
    public interface IAndroidMethods
    {
        void CloseApp();
    }
}
