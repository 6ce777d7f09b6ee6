/*
 * A card that shows one pathology request. It binds the request model, lists each test as a label
 * under a heading, and raises walletItemSelectedCommand with itself when tapped. EnlargeCard and
 * ShrinkCard switch the frame height between 1000 and 480. Enlarging also picks the stack spacing
 * from the screen height and platform through SetSpacing.
 */
using FentaRia.Models;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.ContentViews
{
    public partial class WalletView : ContentView
    {
        public event WalletItemSelectedCommandDelegate walletItemSelectedCommand;
        public WalletView(PathologyRequestModel item)
        {
            InitializeComponent();
            BindingContext = item;
            mainFrame.HeightRequest = 480;
            // Clearing first drops any existing children, so the stack ends up with only the
            // heading and one label per test.
            testStack.Children.Clear();
            // iOS refers to the font by its name, while other platforms use the file#family form.
            testStack.Children.Add(new Label { Text = "Pathology Tests : ", FontSize = 18, Margin = new Thickness(0, 0, 0, 20), TextColor = Color.FromHex("#030D4F"), FontFamily = Device.RuntimePlatform == "iOS" ? "Poppins-Medium" : "Poppins-Medium.ttf#Poppins Medium" });
            foreach (string test in item.TestsList)
            {
                testStack.Children.Add(new Label { Text = test, FontSize = 18 , TextColor = Color.FromHex("#030D4F"), FontFamily = Device.RuntimePlatform == "iOS" ? "Poppins-Medium" : "Poppins-Medium.ttf#Poppins Medium" });
            }
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // With no subscriber the tap does nothing.
            walletItemSelectedCommand?.Invoke(this);
        }

        public void EnlargeCard()
        {
            mainFrame.HeightRequest = 1000;
           parentStack.Spacing = SetSpacing();
        }

        public void ShrinkCard()
        {
            mainFrame.HeightRequest = 480;
            parentStack.Spacing = 7;
        }

        private double SetSpacing()
        {
            var mainDisplayInfo = DeviceDisplay.MainDisplayInfo;
            var height = mainDisplayInfo.Height;
            // Height is in physical pixels. For example, 1600 passes neither earlier check, lands
            // in the under-2000 branch, and yields 30 on iOS or 15 elsewhere.
            if(height < 1200)
            {
                if (Device.RuntimePlatform == "iOS")
                {
                    return 10;
                }
                else
                {
                    return 7;
                }
            }
            
            if (height < 1500)
            {
                if (Device.RuntimePlatform == "iOS")
                {
                    return 10;
                }
                else
                {
                    return 7;
                }
            }
            else if (height < 2000)
            {
                if (Device.RuntimePlatform == "iOS")
                {
                    return 30;
                }
                else
                {
                    return 15;
                }
            }
            
            // Reached at 2000 pixels or more, with the same values as the 1500–1999 band.
            if (Device.RuntimePlatform == "iOS")
            {
                return 30;
            }
            else
            {
                return 15;
            }
            
        }
    }
}
