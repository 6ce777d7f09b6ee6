/*
 * Contract that copies a named file onto the device and reports success asynchronously.
 */
using System.Threading.Tasks;

namespace FentaRia.Interfaces
{
    public interface IPdfSave
    {
        Task<bool> CopyFileInDevice(string fileName);
    }
}
