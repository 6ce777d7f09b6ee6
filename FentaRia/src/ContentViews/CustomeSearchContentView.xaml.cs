/*
 * Wraps a text entry as a search box: each text change is handed to a bindable command, and a tap
 * on the view moves keyboard focus to the entry. The host sets the command through
 * SearchCommandProperty; until it does, typing triggers nothing.
 */
using FentaRia.CustomControl;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomeSearchContentView : ContentView
    {

        public static readonly BindableProperty SearchCommandProperty= BindableProperty.Create(
            propertyName: nameof(SearchCommand),
            returnType: typeof(ICommand),
            declaringType: typeof(CustomeSearchContentView),
            defaultValue: default(ICommand));

   

        public ICommand SearchCommand
        {
            get => (ICommand)GetValue(SearchCommandProperty);
            set => SetValue(SearchCommandProperty, value);
        }

        public CustomeSearchContentView()
        {
            InitializeComponent();
        }

  

        void NativeEntry_TextChanged(System.Object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            if (SearchCommand == null) return;

            // The event args themselves are the command parameter, so the command sees both the
            // old and the new text and can decline through CanExecute.
            if (SearchCommand.CanExecute(e))
            {
                SearchCommand.Execute(e);
            }
        }

        void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
        {
            nativeentry.Focus();
        }
    }
}
