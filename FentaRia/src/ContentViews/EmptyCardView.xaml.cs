/*
 * A card view whose main stack is inset by the given margin on the left and right, with no top or
 * bottom margin.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmptyCardView : ContentView
    {
        public EmptyCardView(double margin)
        {
            InitializeComponent();

            MainStack.Margin = new Thickness(margin,0,margin,0);
        }
    }
}
