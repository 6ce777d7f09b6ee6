using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace FentaRia.Behaviors
{
    /// <summary>
    /// Entry behaviour that inserts the mask's literal characters as the user types; every
    /// character other than UnMaskedCharacter ('X' by default) in Mask is a literal.
    /// </summary>
    class MaskedBehavior : Behavior<Entry>
    {
        string _mask = "";
        char _unMaskedCharacter = 'X';
        IDictionary<int, char> _positions;

        /// <summary>
        /// The mask character that stands for a typed character.
        /// </summary>
        public char UnMaskedCharacter
        {
            get { return _unMaskedCharacter; }
            set { _unMaskedCharacter = value; SetPositions(); }
        }

        /// <summary>
        /// When true, a literal that follows the typed text is added as soon as the text reaches
        /// it, e.g. "09" becomes "09/" for the mask "XX/XXXX".
        /// </summary>
        public bool AutoAddMaskCharacter { get; set; }

        public string Mask
        {
            get { return _mask; }
            set
            {
                // Positions are rebuilt on every assignment, so a new mask takes effect on the
                // next keystroke.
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
            // A null or empty mask turns the literal-insertion step off, but the character
            // filtering below still runs.
            if (string.IsNullOrEmpty(Mask))
            {
                _positions = null;
                return;
            }

            var positions = new Dictionary<int, char>();

            for (var i = 0; i < Mask.Length; i++)
            {
                if (Mask[i] != UnMaskedCharacter)
                {
                    positions.Add(i, Mask[i]);
                }
            }

            _positions = positions;
        }
        
        bool IsLiteralAt(int index, char c)
        {
            return _positions != null && _positions.TryGetValue(index, out char literal) && literal == c;
        }

        void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            Entry entry = (Entry)sender;

            string text = entry.Text;

          
                // Rejects a last typed character that is neither a digit, a space nor the mask's
                // literal at that place, so only those and a leading '+' can stay in the text.
                if (!string.IsNullOrWhiteSpace(text) && text.Length > 1 && !Char.IsDigit(text[text.Length-1]))
                {
                    if (!text[text.Length - 1].Equals(' ') && !IsLiteralAt(text.Length - 1, text[text.Length - 1]))
                {
                    entry.Text = entry.Text.Remove(text.Length - 1);
                    return;

                }
            }


            // The first character may be '+' or a digit; anything else clears the field.
            if (!string.IsNullOrWhiteSpace(text) && text.Length == 1)
            {
                if (!text[0].Equals('+') && !Char.IsDigit(text[0]))
                {
                    entry.Text = "";
                    return;

                }
            }


            if (string.IsNullOrWhiteSpace(text) || _positions == null)
            {
                return;
            }

            // Text longer than the mask loses its newest character, which caps input at the mask
            // length.
            if (text.Length > _mask.Length)
            {
                entry.Text = text.Remove(text.Length - 1);

                return;
            }

          

            // Each literal missing at its index is inserted there. For the mask "XXX XXX", the
            // text "1234" becomes "123 4".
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

          

            // Typing (not deleting) up to a literal adds it, and any literal right after it.
            if (AutoAddMaskCharacter && text.Length > (args.OldTextValue?.Length ?? 0))
            {
                while (text.Length < _mask.Length && _positions.TryGetValue(text.Length, out char literal))
                {
                    text += literal;
                }
            }

            // Only assign when changed; the assignment raises TextChanged again, and the re-run
            // finds nothing to change.
            if (entry.Text != text)
            {
                entry.Text = text;
            }
        }
    }
}
