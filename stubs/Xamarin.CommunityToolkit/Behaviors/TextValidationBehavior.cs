// Stand-in for Xamarin.CommunityToolkit's TextValidationBehavior: the base FentaRia's
// MobileNumberValidationBehavior derives from; that class brings its own rule and Flags.
using Xamarin.CommunityToolkit.Behaviors.Internals;

namespace Xamarin.CommunityToolkit.Behaviors
{
    public class TextValidationBehavior : ValidationBehavior
    {
    }
}
