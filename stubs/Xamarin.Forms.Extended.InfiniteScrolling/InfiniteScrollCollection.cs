// Stand-in for Xamarin.Forms.Extended.InfiniteScrolling's InfiniteScrollCollection<T>: an
// ObservableCollection that loads its next page through the OnCanLoadMore / OnLoadMore callbacks
// the view models give it, appending what OnLoadMore returns.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms.Extended
{
    public class InfiniteScrollCollection<T> : ObservableCollection<T>
    {
        public Func<Task<IEnumerable<T>>> OnLoadMore { get; set; }

        public Func<bool> OnCanLoadMore { get; set; }

        public bool IsLoadingMore { get; private set; }

        /// <summary>True when OnLoadMore is set and OnCanLoadMore (if any) allows another page.</summary>
        public bool CanLoadMore => OnLoadMore != null && (OnCanLoadMore?.Invoke() ?? true);

        public void AddRange(IEnumerable<T> items)
        {
            // Copied first: OnLoadMore may hand back this collection itself.
            foreach (var item in items.ToList())
                Add(item);
        }

        /// <summary>Loads the next page, unless one is loading or no more may be loaded.</summary>
        public async Task LoadMoreAsync()
        {
            if (IsLoadingMore || !CanLoadMore)
                return;
            IsLoadingMore = true;
            try
            {
                var items = await OnLoadMore();
                if (items != null)
                    AddRange(items);
            }
            finally
            {
                IsLoadingMore = false;
            }
        }
    }
}
