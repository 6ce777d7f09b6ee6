/*
 * Draws a centered horizontal row of tappable indicator images, one per item in ItemsSource, with
 * the selected image at one index and the unselected image everywhere else. Init loads both images
 * from their file names once, draws the row and subscribes to the model's DataLoaded so the row is
 * rebuilt when data arrives. Tapping an image sets Position, whose changing callback raises the
 * static IndicatorCallback and swaps the two affected images through UpdatePosition. Position
 * binds two-way, so a tap also flows back to whatever Position is bound to.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using FentaRia.Interfaces;
using Xamarin.Forms;

namespace FentaRia
{
    public class CarouselIndicators : Grid
    {
        public delegate void IndicatorEventHandler(int number);
    
        /// <summary>
        /// Static, so a position change on any instance raises it for every subscriber, passing the
        /// new position.
        /// </summary>
        public static event IndicatorEventHandler IndicatorCallback;

        /// <summary>
        /// PositionChanging runs before the new value is stored and receives both the old and the
        /// new value.
        /// </summary>
        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(propertyName: nameof(Position), returnType: typeof(int),
                defaultValue: 0, declaringType: typeof(CarouselIndicators), defaultBindingMode: BindingMode.TwoWay,
                propertyChanging: PositionChanging);


        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(propertyName: nameof(ItemsSource), returnType: typeof(ObservableCollection<ICarouselViewItemModel>),
                declaringType: typeof(CarouselIndicators), defaultBindingMode: BindingMode.OneWay,
                defaultValue: null);

        public static readonly BindableProperty SelectedIndicatorProperty =
            BindableProperty.Create(propertyName: nameof(SelectedIndicator), returnType: typeof(string), defaultValue: "",
                declaringType: typeof(CarouselIndicators), defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty UnselectedIndicatorProperty =
            BindableProperty.Create(propertyName: nameof(UnselectedIndicator), returnType: typeof(string),
                defaultValue: "", declaringType: typeof(CarouselIndicators),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty IndicatorWidthProperty =
            BindableProperty.Create(propertyName: nameof(IndicatorWidth), returnType: typeof(double), defaultValue: 0.0,
                declaringType: typeof(CarouselIndicators), defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty IndicatorHeightProperty =
            BindableProperty.Create(propertyName: nameof(IndicatorHeight), returnType: typeof(double),
                defaultValue: 0.0, declaringType: typeof(CarouselIndicators),
                defaultBindingMode: BindingMode.OneWay);
        

        /// <summary>
        /// Filled only in Init from the file names; later changes to SelectedIndicator or
        /// UnselectedIndicator are not reloaded, so those must be set before Init.
        /// </summary>
        private ImageSource UnselectedImageSource;
        private ImageSource SelectedImageSource;
        private readonly StackLayout _indicators;
        /// <summary>
        /// Guards Init so the images are loaded and the DataLoaded handler is attached only once.
        /// </summary>
        private bool _initialised = false;

        /// <summary>
        /// One auto-height row holds the horizontal stack that carries the indicator images.
        /// </summary>
        public CarouselIndicators()
        {
            _indicators = new StackLayout() {Orientation = StackOrientation.Horizontal};
            _indicators.HorizontalOptions = LayoutOptions.CenterAndExpand;
            this.HorizontalOptions = LayoutOptions.CenterAndExpand;
            RowDefinitions.Add(new RowDefinition() {Height = GridLength.Auto});
            Children.Add(_indicators);
        }

        public string SelectedIndicator
        {
            get => (string) GetValue(SelectedIndicatorProperty);
            set => SetValue(SelectedIndicatorProperty, value);
        }

        public string UnselectedIndicator
        {
            get => (string) GetValue(UnselectedIndicatorProperty);
            set => SetValue(UnselectedIndicatorProperty, value);
        }

        public double IndicatorWidth
        {
            get => (double) GetValue(IndicatorWidthProperty);
            set => SetValue(IndicatorWidthProperty, value);
        }

        public double IndicatorHeight
        {
            get => (double) GetValue(IndicatorHeightProperty);
            set => SetValue(IndicatorHeightProperty, value);
        }

        public int Position
        {
            get => (int) GetValue(PositionProperty);
            set => SetValue(PositionProperty, value);
        }

        public ObservableCollection<ICarouselViewItemModel> ItemsSource
        {
            get => (ObservableCollection<ICarouselViewItemModel>) GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public void Init(ICarouselViewModel model)
        {
            if (_initialised)
            {
                return;
            }

            _initialised = true;
            if (UnselectedImageSource == null)
            {
                UnselectedImageSource = ImageSource.FromFile(UnselectedIndicator);
            }

            if (SelectedImageSource == null)
            {
                SelectedImageSource = ImageSource.FromFile(SelectedIndicator);
            }

            // The first drawing selects index 0 regardless of the current Position.
            ReRender(0);
            model.DataLoaded += Model_DataLoaded;
            
        }

        /// <summary>
        /// Every data load rebuilds the row and highlights index 0 without changing Position.
        /// </summary>
        private void Model_DataLoaded(object model)
        {
            ReRender(0);
        }

        public void ReRender(int position)
        {
            // The rebuild is queued on the main thread, so the row has not changed yet when
            // ReRender returns.
            Device.BeginInvokeOnMainThread(() =>
            {
                _indicators.Children.Clear();
                if (ItemsSource != null)
                {
                    // Only the number of items matters; their values are never read. Example:
                    // three items and position 1 give three images, the second one selected.
                    var enumerator = ItemsSource.GetEnumerator();
                    int number = 0;
                    while (enumerator.MoveNext())
                    {
                        var image = BuildImage(number);
                        _indicators.Children.Add(image);
                        // A position outside 0 to count minus 1 leaves every image unselected.
                        if (number == position)
                        {
                            image.Source = SelectedImageSource;
                        }

                        number++;
                    }
                }
            });
        }


        /// <summary>
        /// The old index is cleared before the new one is set, so equal indices end up selected.
        /// </summary>
        public void UpdatePosition(int oldposition, int newposition)
        {
            UpdateImage(oldposition, UnselectedImageSource);
            UpdateImage(newposition, SelectedImageSource);
        }

        private void UpdateImage(int position, ImageSource source)
        {
            // ElementAtOrDefault gives null for an index outside the row, so out-of-range
            // positions are ignored.
            var image = _indicators.Children.ElementAtOrDefault(position) as Image;
            if (image != null)
            {
                image.Source = source;
            }
        }

        private Image BuildImage(int position)
        {
            var img = new Image();
            img.WidthRequest = IndicatorWidth;
            img.HeightRequest = IndicatorHeight;
            img.Source = UnselectedImageSource;
            // Each image captures its own index; a tap sets Position to it, which runs
            // PositionChanging.
            img.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() => { Position = position; })
            });
            return img;
        }

        /// <summary>
        /// Runs for every Position change, whether from a tap or from a binding. Example: a change
        /// from 0 to 2 raises IndicatorCallback(2), then unselects image 0 and selects image 2.
        /// </summary>
        private static void PositionChanging(object bindable, object oldValue, object newValue)
        {
            var s = bindable as CarouselIndicators;
            if (IndicatorCallback != null)
            {
                IndicatorCallback(Convert.ToInt32(newValue));
            }

            s.UpdatePosition(Convert.ToInt32(oldValue), Convert.ToInt32(newValue));
        }
    }
}
