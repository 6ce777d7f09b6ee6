// Stand-in for Xamarin.Forms.Extended.InfiniteScrolling's InfiniteScrollBehavior: on a ListView
// whose ItemsSource is an InfiniteScrollCollection, the last item appearing loads the next page.
// While IsLoadingMore is true (the pages bind it to their view model's busy flag, which the
// view model's OnLoadMore sets), no load is started.
using System.Collections;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms.Extended
{
    public class InfiniteScrollBehavior : Behavior<ListView>
    {
        public static readonly BindableProperty IsLoadingMoreProperty =
            BindableProperty.Create(nameof(IsLoadingMore), typeof(bool), typeof(InfiniteScrollBehavior), false);

        private ListView _listView;

        public bool IsLoadingMore
        {
            get => (bool)GetValue(IsLoadingMoreProperty);
            set => SetValue(IsLoadingMoreProperty, value);
        }

        protected override void OnAttachedTo(ListView bindable)
        {
            base.OnAttachedTo(bindable);
            _listView = bindable;
            // A behaviour has no binding context of its own; it shares its list's, so bindings on
            // it reach the list's view model.
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnListBindingContextChanged;
            bindable.ItemAppearing += OnItemAppearing;
        }

        protected override void OnDetachingFrom(ListView bindable)
        {
            bindable.BindingContextChanged -= OnListBindingContextChanged;
            bindable.ItemAppearing -= OnItemAppearing;
            _listView = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnListBindingContextChanged(object sender, System.EventArgs e) => BindingContext = _listView?.BindingContext;

        private async void OnItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            if (IsLoadingMore || !(_listView?.ItemsSource is IList items) || items.Count == 0)
                return;
            if (!Equals(items[items.Count - 1], e.Item))
                return;
            var load = LoadMore(items);
            if (load != null)
                await load;
        }

        private static Task LoadMore(IList items)
        {
            // The collection's T is not known here; its LoadMoreAsync is found by name.
            var type = items.GetType();
            while (type != null && !(type.IsGenericType && type.GetGenericTypeDefinition() == typeof(InfiniteScrollCollection<>)))
                type = type.BaseType;
            return type?.GetMethod(nameof(InfiniteScrollCollection<object>.LoadMoreAsync)).Invoke(items, null) as Task;
        }
    }
}
