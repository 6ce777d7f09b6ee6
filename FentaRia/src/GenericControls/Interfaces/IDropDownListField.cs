/*
 * Extends IField with a list of items and one selected item; ItemsSource can only be set.
 */
using System.Collections.Generic;
using FentaRia.GenericControls.Models;

namespace FentaRia.GenericControls.Interfaces
{
    public interface IDropDownListField : IField
    {
        IList<ListItem> Items { get; }
        ListItem SelectedItem { get; set; }

        IEnumerable<ListItem> ItemsSource { set; }
    }
}
