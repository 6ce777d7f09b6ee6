/*
 * Contract for loading more items, driven by an item-visibility event argument.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace FentaRia.Interfaces
{
    public interface IListViewModel
    {
        Task LoadMore(ItemVisibilityEventArgs e);

    }
}
