/*
 * Contract for an asynchronous login that resolves to an AuthInfo result.
 */
using FentaRia.Helpers;
using System.Threading.Tasks;

namespace FentaRia.Interfaces
{
    public interface ILoginProvider
    {
        Task<AuthInfo> LoginAsync();
    }
}
