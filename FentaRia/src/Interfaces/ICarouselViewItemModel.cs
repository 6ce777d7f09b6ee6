/*
 * Carousel item contract: a see-more flag and the command for its link.
 */
using System.Windows.Input;

namespace FentaRia.Interfaces
{
    public interface ICarouselViewItemModel 
    {
        bool IsSeeMore { get; }

        ICommand SeeMoreLinkTapped { get; set; }
    }
}
