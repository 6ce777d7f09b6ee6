/*
 * A selectable-list field that keeps SelectedItem and Value in step: choosing an item writes its
 * Key to Value, and setting Value selects the first item whose Key equals it. ItemsSource replaces
 * the contents of the Items collection, and the explicit IDropDownListField members expose the
 * same data untyped.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using FentaRia.GenericControls.Interfaces;
using Xamarin.Forms;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.CommunityToolkit.Behaviors.Internals;

namespace FentaRia.GenericControls.Models
{
    public class DropDownListField<T> : Field<T>, IDropDownListField
    {

        #region Constructor
        public DropDownListField()
        {
            AutoFocusOnPreviousFieldComplete = Device.RuntimePlatform == "iOS";
        }
        #endregion

        #region Properties
        /// <summary>
        /// Stores for the drop down list items. To set items, use ItemsSource.
        /// </summary>
        private readonly ObservableCollection<ListItem> _items = new ObservableCollection<ListItem>();
        public IList<ListItem> Items
        {
            get { return _items; }
        }

        protected ListItem<T> _selectedItem;
        public ListItem<T> SelectedItem
        {
            get => _selectedItem;
            set => SetSelectedItem(value);
        }
   
        #endregion
   
        #region Public Methods

        public IEnumerable<ListItem<T>> ItemsSource
        {
            set
            {
                _items.Clear();
                foreach (var item in value)
                {
                    _items.Add(item);
                }
            }
        }
        ListItem IDropDownListField.SelectedItem
        {
            get => SelectedItem;
            // Throws InvalidCastException if the item is not a ListItem<T>.
            set => SelectedItem = (ListItem<T>) value;
        }

        IEnumerable<ListItem> IDropDownListField.ItemsSource
        {
            // Cast is lazy, so a mismatched element throws during the refill, after Items has
            // already been cleared.
            set => ItemsSource = value.Cast<ListItem<T>>();
        }

        #endregion

        #region Overrides

        public override void SetValue(object value)
        {
            base.SetValue(value);

            if (Items != null)
            {
                // update selected item based on new value
                // set _SelectedItem directly to avoid overriding Value property set inside SetSelectedItem method
                var newSelectedItem =
                    Items.Where(i => (i.Key != null && i.Key.Equals(value)) || i.Key == value).FirstOrDefault();
                SetSelectedItem(newSelectedItem as ListItem<T>, false);
            }
        }

        /// <summary>
        /// Setting Value re-enters SetValue, which calls back here with updateValue false, so the
        /// loop ends after one round.
        /// </summary>
        private void SetSelectedItem(ListItem<T> value, bool updateValue = true)
        {
            SetProperty(ref _selectedItem, value, nameof(SelectedItem));
            // Value is only updated from a non-null item, because its Key is read.
            if (updateValue && value != null)
               Value = value.Key;
        }

        #endregion
    }
}
