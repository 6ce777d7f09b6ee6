/*
 * Formats a phone-number Entry as the user types by dropping unwanted characters and inserting
 * spaces at set indexes. Setting Mask builds an index-to-literal table from every non-'X' mask
 * character. On each text change the handler trims bad input, caps the length at the mask's, may
 * swap the table for fixed space positions chosen by the number's prefix and length, then inserts
 * each missing literal. Writing the result back to Text raises TextChanged again, which runs the
 * same checks on the formatted text.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace FentaRia.Behaviors
{
    public class MobileMaskBehaviour : Behavior<Entry>
    {
        string _mask = "";
        /// <summary>
        /// Maps a text index to the literal that must sit there. It is null when Mask is empty,
        /// which turns the formatting off.
        /// </summary>
        IDictionary<int, char> _positions;

        public string Mask
        {
            get { return _mask; }
            set
            {
                _mask = value; SetPositions();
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

        void SetPositions()
        {
            if (string.IsNullOrEmpty(Mask))
            {
                _positions = null;
                return;
            }

            var positions = new Dictionary<int, char>();

            for (var i = 0; i < Mask.Length; i++)
            {
                if (Mask[i] != 'X')
                {
                    positions.Add(i, Mask[i]);
                }
            }

            _positions = positions;
        }

        void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            Entry entry = (Entry)sender;

            string text = entry.Text;


            // Once there is more than one character, a last character that is neither a digit nor
            // a space is removed, so '+' can survive only as the first character.
            if (text != null && text.Length > 1 && !Char.IsDigit(text[text.Length - 1]))
            {
                if (!text[text.Length - 1].Equals(' '))
                {
                    entry.Text = entry.Text.Remove(text.Length - 1);
                    return;

                }
            }

            if (text != null && text.Length == 1)
            {
                if (!text[0].Equals('+') && !Char.IsDigit(text[0]))
                {
                    entry.Text = "";
                    return;

                }
            }


            // Whitespace-only text is left as it is, and so is any text when Mask is empty,
            // because the prefix tables below need _positions.
            if (string.IsNullOrWhiteSpace(text) || _positions == null)
            {
                return;
            }

            if (text.Length > _mask.Length)
            {
                entry.Text = text.Remove(text.Length - 1);

                return;
            }


            // The tables below overwrite the mask-derived entries in place, so the Mask literals
            // stay lost until Mask is set again. A leading '0' gets spaces at 4, 8, 12 and 16; any
            // other first character, '+' included, gets 3, 7, 11 and 15.
            if (text.Length == 1)
            {
                if (text[0].Equals('0'))
                {
                    _positions.Clear();
                    _positions.Add(4, ' ');
                    _positions.Add(8, ' ');
                    _positions.Add(12, ' ');
                    _positions.Add(16, ' ');
                }
                else
                {
                    _positions.Clear();
                    _positions.Add(3, ' ');
                    _positions.Add(7, ' ');
                    _positions.Add(11, ' ');
                    _positions.Add(15, ' ');
                }
            }

            // When '+61' is followed by the space at index 3 and one more character, a '0' at
            // index 4 moves the later spaces to 8, 12 and 16, so "+61 0" goes on to format as "+61
            // 0412 345 678".
            if (text.Length == 5 && text.StartsWith("+61"))
            {
                if (text[4].Equals('0'))
                {
                    _positions.Clear();
                    _positions.Add(3, ' ');
                    _positions.Add(8, ' ');
                    _positions.Add(12, ' ');
                    _positions.Add(16, ' ');
                }
                else
                {
                    _positions.Clear();
                    _positions.Add(3, ' ');
                    _positions.Add(7, ' ');
                    _positions.Add(11, ' ');
                    _positions.Add(15, ' ');
                }
            }

            // At lengths 15 and 16, the '+61' table is chosen again the same way as at length 5.
            if (text.StartsWith("+61") && (text.Length == 15 || text.Length == 16))
            {
                if (text[4].Equals('0'))
                {
                    _positions.Clear();
                    _positions.Add(3, ' ');
                    _positions.Add(8, ' ');
                    _positions.Add(12, ' ');
                    _positions.Add(16, ' ');
                }
                else
                {
                    _positions.Clear();
                    _positions.Add(3, ' ');
                    _positions.Add(7, ' ');
                    _positions.Add(11, ' ');
                    _positions.Add(15, ' ');
                }
            }

            // Numbers of 11 or 12 characters that start with '0' or '4' drop the fourth space: '0'
            // keeps spaces at 4, 8 and 12, and '4' keeps them at 3, 7 and 11.
            if ((text.StartsWith("0") || text.StartsWith("4")) && (text.Length == 11 || text.Length == 12))
            {
                if (text[0].Equals('0'))
                {
                    _positions.Clear();
                    _positions.Add(4, ' ');
                    _positions.Add(8, ' ');
                    _positions.Add(12, ' ');
                }
                else
                {
                    _positions.Clear();
                    _positions.Add(3, ' ');
                    _positions.Add(7, ' ');
                    _positions.Add(11, ' ');
                }
            }

           

            // Inserts each missing literal at any index the text has reached; with spaces at 4 and
            // 8, typing "04123" becomes "0412 3".
            foreach (KeyValuePair<int, char> position in _positions)
            {
                if (text.Length >= (position.Key + 1))
                {
                    var value = position.Value.ToString();

                    if (text.Substring(position.Key, 1) != value)
                    {

                        text = text.Insert(position.Key, value);

                        
                    }
                }
            }



            if (entry.Text != text)
            {
                entry.Text = text;
            }
        }
    }
}
