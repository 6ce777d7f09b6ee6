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

                // The code after this await resumes on the captured UI context,
                // so the Init call that follows touches the indicators on the UI thread.
                await vm.LoadData();

                CarouselIndicators.Init(vm);
            }
        }
    }
}
