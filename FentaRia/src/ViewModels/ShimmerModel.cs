/*
 * Item holding only a busy flag, used by the shimmer list.
 */
namespace FentaRia.ViewModels
{
    public class ShimmerModel
    {
        public bool IsBusy { get; set; }
    }
}
