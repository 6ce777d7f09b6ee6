/*
 * Builds a cell template for a list of locations, in which each cell stacks an image and three
 * labels bound to a LocationData item's Image, name and distance; the constructor only loads the
 * page's compiled XAML.
 */
using FentaRia.Models;
using FentaRia.Services;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.DefaultMedicalPractice
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Views\\Default Medical Practice\\MedicalCenterSearch.xaml")]
    public partial class MedicalCenterSearch : ContentPage
    {
        public MedicalCenterSearch()
        {
            InitializeComponent();
        }

        private DataTemplate CreateLocationTemplate()
        {
            // The factory runs once per created cell, so each row gets its own controls, and the
            // bindings resolve against that cell's BindingContext, the location item.
            return new DataTemplate(() =>
            {
                var image = new Image();
                image.SetBinding(Image.SourceProperty, nameof(LocationData.Image));

                var nameLabel = new Label();
                nameLabel.SetBinding(Label.TextProperty, nameof(LocationData.name));

                var distanceLabel = new Label();
                distanceLabel.SetBinding(Label.TextProperty, nameof(LocationData.distance));

                var distanceDetailLabel = new Label();
                // This label binds the same distance property as the one above, so both show
                // identical text.
                distanceDetailLabel.SetBinding(Label.TextProperty, nameof(LocationData.distance));

                var layout = new StackLayout();
                layout.Children.Add(image);
                layout.Children.Add(nameLabel);
                layout.Children.Add(distanceLabel);
                layout.Children.Add(distanceDetailLabel);

                // Wrapping the stack in a ViewCell makes the template usable as a ListView cell.
                return new ViewCell { View = layout };
            });
        }
    }
}
