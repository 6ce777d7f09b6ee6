/*
 * Key and text pairs for drop-down lists: the untyped and typed Key properties share one stored
 * object, and the typed getter throws if that object holds another type, while Value holds the
 * display text.
 */
namespace FentaRia.GenericControls.Models
{
    public abstract class ListItem
    {
        protected object _key;

        public object Key
        {
            get => _key;
            set => _key = value;
        }
        public string Value { get; set; }
    }

    public class ListItem<T> : ListItem
    {
        public new T Key
        {
            get => (T) _key;
            set => _key = value;
        }

        public ListItem(T key, string value)
        {
            Key = key;
            Value = value;
        }
    }
    
}
