/*
 * Contract that returns the device's IP address as a string.
 */
namespace FentaRia.Interfaces
{
    public interface IIPAddressManager
    {
        string GetIPAddress();
    }
}
