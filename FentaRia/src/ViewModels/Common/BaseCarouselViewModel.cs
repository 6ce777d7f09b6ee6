/*
 * A base class for carousel view models over ICarouselViewItemModel items. Derived classes fill
 * Items in LoadData, then call UpdateVisualProperties to set visibility, the empty message and the
 * view-all link from the item count, and call OnDataLoaded to notify listeners. The constructor
 * links RefreshEventType to ReloadData, so raising that event clears HasDataLoaded and loads
 * again; Dispose removes that link. PageNumber and ShouldLoadMore hold paging state that
 * subclasses read and update between calls.
 */
using FentaRia.Interfaces;
using FentaRia.Services;
using Xamarin.CommunityToolkit.Helpers;
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FentaRia.ViewModels.Common
{
    public abstract class BaseCarouselViewModel : BaseViewModel, IDisposable
    {
        private bool _showViewAllLink;
        public virtual int MaxItemsNumber { get; set; } = 6;
        private int _heightRequest = -1;

        public int PageNumber { get; set; } = 1;
        public bool ShouldLoadMore { get; set; } = true;

        private readonly WeakEventManager<object> _loadDataEventManager = new WeakEventManager<object>();

        public BaseCarouselViewModel()
        {
            Items = new ObservableCollection<ICarouselViewItemModel>();

            // RefreshEventType is read while the base constructor runs, before any derived
            // constructor body, so overrides should return a fixed value.
            Utilities.Subscribe(this, RefreshEventType, async () => await ReloadData());
        }

        public abstract EventType RefreshEventType { get; }

        public abstract Task LoadData();

        public virtual int CarouselViewHeightRequest { get; set; }

        public bool ShowViewAllLink
        {
            get => _showViewAllLink;
            set => SetProperty(ref _showViewAllLink, value);
        }

        private int _position;
        public int Position
        {
            get => _position;
            set => SetProperty(ref _position, value);
        }

        private bool _isVisible;
        public bool IsCarouselViewVisible
        {
            get => _isVisible;
            set
            {
                SetProperty(ref _isVisible, value);

                // -1 leaves the height to the layout, and 0 collapses a hidden carousel so it
                // takes no space.
                HeightRequest = _isVisible ? -1 : 0;
            }
        }

        public int HeightRequest
        {
            get => _heightRequest;
            set => SetProperty(ref _heightRequest, value);
        }

        private ObservableCollection<ICarouselViewItemModel> _items;
        public ObservableCollection<ICarouselViewItemModel> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            base.OnPropertyChanged(propertyName);

            // With MaxItemsNumber 6, positions 0 to 5 show the link and position 6, where a See
            // More item can sit, hides it.
            if (propertyName.Equals(nameof(Position)))
            {
                ShowViewAllLink = Position <= MaxItemsNumber - 1;
            }
        }

        public bool HasDataLoaded { get; set; }

        public Task ReloadData()
        {
            // Clearing the flag first lets a LoadData that returns early on HasDataLoaded fetch
            // again.
            HasDataLoaded = false;
            return LoadData();
        }

        public void Dispose() => Utilities.Unsubscribe(this, RefreshEventType);

        private bool _showEmptyDataMessage;
        public bool ShowEmptyDataMessage
        {
            get => _showEmptyDataMessage;
            set => SetProperty(ref _showEmptyDataMessage, value);
        }

        public virtual string EmptyDataMessage { get; } 

        /// <summary>
        /// Handlers are held through a WeakEventManager, so subscribing does not keep the
        /// subscriber alive.
        /// </summary>
        public event Action<object> DataLoaded
        {
            add => _loadDataEventManager.AddEventHandler(value);
            remove => _loadDataEventManager.RemoveEventHandler(value);
        }

        public void OnDataLoaded() => _loadDataEventManager.RaiseEvent(this, nameof(DataLoaded));

        public void Clear()
        {
            Items.Clear();
            Position = 0;
        }

        protected void UpdateVisualProperties()
        {
            // Any item makes the carousel visible and hides the empty message, and more than one
            // item shows the view-all link; ShouldLoadMore is set again so a fresh load can page.
            var itemsCount = Items.Count;

            IsCarouselViewVisible = itemsCount > 0;
            ShowViewAllLink = itemsCount > 1;
            ShouldLoadMore = true;
            ShowEmptyDataMessage = !IsCarouselViewVisible;
        }
    }
}
