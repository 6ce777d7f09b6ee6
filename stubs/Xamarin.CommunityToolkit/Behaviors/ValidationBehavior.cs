// Stand-in for Xamarin.CommunityToolkit's ValidationBehavior: attached to a view, it reads the
// property named by ValuePropertyName (Text by default), checks it with ValidateAsync when Flags
// say so or on ForceValidate, and publishes the result in IsValid / IsNotValid.
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Behaviors.Internals
{
    public abstract class ValidationBehavior : Behavior<VisualElement>
    {
        public static readonly BindableProperty IsValidProperty =
            BindableProperty.Create(nameof(IsValid), typeof(bool), typeof(ValidationBehavior), true,
                propertyChanged: (b, o, n) => ((ValidationBehavior)b).OnPropertyChanged(nameof(IsNotValid)));

        public static readonly BindableProperty FlagsProperty =
            BindableProperty.Create(nameof(Flags), typeof(ValidationFlags), typeof(ValidationBehavior),
                ValidationFlags.ValidateOnUnfocusing | ValidationFlags.ValidateOnValueChanging);

        public static readonly BindableProperty ValuePropertyNameProperty =
            BindableProperty.Create(nameof(ValuePropertyName), typeof(string), typeof(ValidationBehavior), "Text",
                propertyChanged: (b, o, n) => ((ValidationBehavior)b).ReadValue());

        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(object), typeof(ValidationBehavior),
                propertyChanged: (b, o, n) => ((ValidationBehavior)b).OnValueChanged());

        private const ValidationFlags ValueChangeFlags = ValidationFlags.ValidateOnValueChanging | ValidationFlags.ValidateOnValueChanged;

        private int _validationNumber;

        public bool IsValid
        {
            get => (bool)GetValue(IsValidProperty);
            internal set => SetValue(IsValidProperty, value);
        }

        public bool IsNotValid => !IsValid;

        public ValidationFlags Flags
        {
            get => (ValidationFlags)GetValue(FlagsProperty);
            set => SetValue(FlagsProperty, value);
        }

        public string ValuePropertyName
        {
            get => (string)GetValue(ValuePropertyNameProperty);
            set => SetValue(ValuePropertyNameProperty, value);
        }

        /// <summary>The attached view's value, as last read.</summary>
        public object Value
        {
            get => GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        protected VisualElement View { get; private set; }

        /// <summary>What started the running check: None when forced, else the flag that fired.</summary>
        internal ValidationFlags Trigger { get; private set; }

        /// <summary>Checks every rule now, whatever Flags say.</summary>
        public ValueTask ForceValidate() => UpdateStateAsync(ValidationFlags.None);

        /// <summary>The rule: whether value is valid. A behaviour without a rule passes.</summary>
        protected virtual ValueTask<bool> ValidateAsync(object value, CancellationToken token) => new ValueTask<bool>(true);

        /// <summary>Lets a MultiValidationBehavior run a child's rule on its own value.</summary>
        internal ValueTask<bool> ValidateChildAsync(object value, CancellationToken token) => ValidateAsync(value, token);

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            View = bindable;
            bindable.PropertyChanged += OnViewPropertyChanged;
            bindable.Unfocused += OnViewUnfocused;
            ReadValue();
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            bindable.PropertyChanged -= OnViewPropertyChanged;
            bindable.Unfocused -= OnViewUnfocused;
            View = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnViewPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == ValuePropertyName)
                ReadValue();
        }

        private void OnViewUnfocused(object sender, FocusEventArgs e)
        {
            if (Flags.HasFlag(ValidationFlags.ValidateOnUnfocusing))
                _ = UpdateStateAsync(ValidationFlags.ValidateOnUnfocusing);
        }

        private void ReadValue()
        {
            var name = ValuePropertyName;
            if (View == null || string.IsNullOrEmpty(name))
                return;
            Value = View.GetType().GetProperty(name)?.GetValue(View);
        }

        private void OnValueChanged()
        {
            if ((Flags & ValueChangeFlags) != 0)
                _ = UpdateStateAsync(ValueChangeFlags);
        }

        private async ValueTask UpdateStateAsync(ValidationFlags trigger)
        {
            // A later check supersedes one still running; only the latest result is published.
            var number = Interlocked.Increment(ref _validationNumber);
            Trigger = trigger;
            var isValid = await ValidateAsync(Value, CancellationToken.None);
            if (number == Volatile.Read(ref _validationNumber))
                IsValid = isValid;
        }
    }
}
