/*
 * Attaches to an Entry and rewrites its text on every change so that literal mask characters
 * appear at their fixed positions. Setting Mask rebuilds a map from index to literal character,
 * and the TextChanged handler reads that map. The handler first trims text longer than the mask,
 * then inserts any missing literals.
 */
using System.Collections.Generic;
using Xamarin.Forms;
namespace FentaRia.Behaviors
{
    class MaskedBehavior : Behavior<Entry>
    {
        string _mask = "";
        IDictionary<int, char> _positions;
        public string Mask
        {
            get { return _mask; }
            set
            {
                _mask = value;
                SetPositions();
            }
        }
        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry);
        }
        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }
        /// <summary>
        /// Any character other than 'X' is a literal; 'X' marks a slot for user input. A null or
        /// empty mask clears the map, which turns the handler into a no-op.
        /// </summary>
        void SetPositions()
        {
            if (string.IsNullOrEmpty(Mask))
            {
                _positions = null;
                return;
            }
            var dict = new Dictionary<int, char>();
            for (var i = 0; i < Mask.Length; i++)
            {
                if (Mask[i] != 'X')
                {
                    dict.Add(i, Mask[i]);
                }
            }
            _positions = dict;
        }
        void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            var entry = sender as Entry;
            var text = entry.Text;
            if (string.IsNullOrWhiteSpace(text) || (_positions == null))
            {
                return;
            }
            // Drops only the last character; assigning Text raises TextChanged again, so the
            // handler re-runs on the shortened text.
            if (text.Length > _mask.Length)
            {
                entry.Text = text.Remove(text.Length - 1);
                return;
            }
            foreach (var item in _positions)
            {
                // With mask "(XX) XXX", typing "3" after "(12" gives "(123"; index 3 holds '3' not
                // ')', so it becomes "(12)3", then index 4 gives "(12) 3".
                if (text.Length >= item.Key + 1)
                {
                    var value = item.Value.ToString();
                    if (text.Substring(item.Key, 1) != value)
                    {
                        text = text.Insert(item.Key, value);
                    }
                }
            }
            // Assigning only when something changed stops the re-raised TextChanged from looping
            // forever.
            if (entry.Text != text)
            {
                entry.Text = text;
            }
        }
    }
}
