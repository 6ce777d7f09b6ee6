// Stand-in for Xamarin.CommunityToolkit's MultiValidationBehavior: checks its view's value against
// every child rule. IsValid is true when all pass; Errors lists the Error attached to each failing
// child (null when none fails). A check started by a value change or unfocus runs only the
// children whose own Flags ask for it, the others keep their last result; ForceValidate runs all.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Behaviors.Internals;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Behaviors
{
    public class MultiValidationBehavior : ValidationBehavior
    {
        /// <summary>A child rule's error message, attached to the child.</summary>
        public static readonly BindableProperty ErrorProperty =
            BindableProperty.CreateAttached("Error", typeof(object), typeof(MultiValidationBehavior), null);

        public static readonly BindableProperty ErrorsProperty =
            BindableProperty.Create(nameof(Errors), typeof(List<object>), typeof(MultiValidationBehavior));

        public IList<ValidationBehavior> Children { get; } = new ObservableCollection<ValidationBehavior>();

        public List<object> Errors
        {
            get => (List<object>)GetValue(ErrorsProperty);
            private set => SetValue(ErrorsProperty, value);
        }

        protected override async ValueTask<bool> ValidateAsync(object value, CancellationToken token)
        {
            var trigger = Trigger;
            var errors = new List<object>();
            foreach (var child in new List<ValidationBehavior>(Children))
            {
                if (trigger == ValidationFlags.None || (child.Flags & trigger) != 0)
                    child.IsValid = await child.ValidateChildAsync(value, token);
                if (!child.IsValid)
                    errors.Add(child.GetValue(ErrorProperty));
            }
            Errors = errors.Count > 0 ? errors : null;
            return errors.Count == 0;
        }
    }
}
