using System;
using FentaRia.DataTemplateSelectors;
using FentaRia.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GenericListView : ContentView
    {
        ICarouselViewModel _viewModel;
        readonly GenericDataTemplateSelector _templateSelector = new GenericDataTemplateSelector();

        public GenericListView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// async void: an exception from LoadData cannot be awaited by the caller.
        /// </summary>
        protected override async void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Only the first ICarouselViewModel context is taken; later binding context changes
            // leave the template, handler and view model unchanged, so LoadData and the
            // ItemAppearing handler run at most once.
            if (_viewModel == null && BindingContext is ICarouselViewModel viewModel)
            {
                _viewModel = viewModel;

                // Assign our template types
                _templateSelector.TemplateType = viewModel.TemplateType;
                // The selector also serves other views, so this flag tells it to build list rows.
                _templateSelector.ForListView = true;
                ListView.ItemTemplate = _templateSelector;

                // Define what happens when the user gets to the end of the list and causes the ListView to load more items
                if (BindingContext is IListViewModel lvm)
                    ListView.ItemAppearing += async (s, e) => await lvm.LoadMore(e).ConfigureAwait(false);

                // Start loading data
                await _viewModel.LoadData().ConfigureAwait(false);
            }
        }
    }
}
