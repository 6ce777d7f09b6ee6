using FentaRia.DataTemplateSelectors;
using FentaRia.Interfaces;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.ContentViews
{
    /// <summary>
    /// Component containing horizontal carousel view and carousel indicator
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GenericCarouselView : ContentView
    {
        private readonly GenericDataTemplateSelector _templateSelector = new GenericDataTemplateSelector();

        public GenericCarouselView()
        {
            InitializeComponent();

            // One selector is kept per view, so a later binding context only changes its
            // TemplateType.
            CarouselView.ItemTemplate = _templateSelector;
        }

        /// <summary>
        /// Sets the template type, loads the data and initializes the carousel indicator
        /// </summary>
        protected override async void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is ICarouselViewModel vm)
            {
                // The template type is set before loading so items arriving during the load
                // already use the matching template.
                _templateSelector.TemplateType = vm.TemplateType;

                // ConfigureAwait(false) lets the code after this await resume off the UI thread,
                // so the Init call that follows may touch the indicators from a background thread.
                await vm.LoadData().ConfigureAwait(false);

                CarouselIndicators.Init(vm);
            }
        }
    }
}
