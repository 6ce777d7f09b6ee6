using FentaRia.DataTemplateSelectors;
using FentaRia.Services;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace FentaRia.Interfaces
{
    /// <summary>
    /// Disposable, so owners must dispose it when the carousel goes away.
    /// </summary>
    public interface ICarouselViewModel : IDisposable
    {
        /// <summary>
        /// determines the type of template of the control and its items.
        /// </summary>
        TemplateType TemplateType { get; }

        /// <summary>
        /// to show/hide the control
        /// </summary>
        bool IsCarouselViewVisible { get; set; }

        /// <summary>
        /// the heightRequest of each item
        /// </summary>
        int HeightRequest { get; set; }

        /// <summary>
        /// the heightRequest of CarouselView, mainly used for switching between
        /// items DataTemplates
        /// </summary>
        int CarouselViewHeightRequest { get; set; }

        /// <summary>
        /// The title of the list
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Settable so the link can be hidden for short lists.
        /// </summary>
        bool ShowViewAllLink { get; set; }

        /// <summary>
        /// Command run when the view-all link is tapped.
        /// </summary>
        ICommand ViewAllLinkTapped { get; }

        /// <summary>
        /// The index of SelectedItem
        /// </summary>
        int Position { get; set; }

        /// <summary>
        /// Fills Items asynchronously and then raises DataLoaded.
        /// </summary>
        Task LoadData();

        /// <summary>
        /// the collection of appointments or resources to be shown in the control
        /// </summary>
        ObservableCollection<ICarouselViewItemModel> Items { get; set; }

        /// <summary>
        /// to be shown when the datasource is empty
        /// </summary>
        string EmptyDataMessage { get; }

        /// <summary>
        /// to show/hide the emptymessage
        /// </summary>
        bool ShowEmptyDataMessage { get; set; }

        /// <summary>
        /// control the activity indicator of the list
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        /// determines the type of appeared event after refreshing the UI
        /// </summary>
        EventType RefreshEventType { get; }

        /// <summary>
        /// it triggers after loading the data in CarouselView.
        /// </summary>
        event Action<object> DataLoaded;
    }
}
