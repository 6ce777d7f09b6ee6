/*
 * Async contract that asks for camera and microphone access and resolves to a bool.
 */
using System.Threading.Tasks;

namespace FentaRia.Interfaces
{
    public interface IAskPermissions
    {

        Task<bool> CameraAndMicrophone();
    }
}
