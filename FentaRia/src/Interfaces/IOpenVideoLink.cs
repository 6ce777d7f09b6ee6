/*
 * Contract that opens a video from the URL string passed in.
 */
namespace FentaRia.Interfaces
{
    public interface IOpenVideoLink
    {
        void OpenVideo(string url);
    }
}
