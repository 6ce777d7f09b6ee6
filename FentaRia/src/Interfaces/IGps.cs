/*
 * Contract that reads GPS state as a bool and can enable it.
 */
namespace FentaRia.Interfaces
{
    public interface IGps
    {
        bool GetGps();

        void EnableGps();
    }
}
