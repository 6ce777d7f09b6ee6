// Stand-in for Xamarin.CommunityToolkit's ValidationFlags: when a validation behaviour checks its
// value by itself (ForceValidate always checks).
using System;

namespace Xamarin.CommunityToolkit.Behaviors
{
    [Flags]
    public enum ValidationFlags
    {
        None = 0,
        /// <summary>When the attached view loses focus.</summary>
        ValidateOnUnfocusing = 1 << 0,
        /// <summary>On every change of the value, as it is typed or picked.</summary>
        ValidateOnValueChanging = 1 << 1,
        /// <summary>On every change of the value, as the rules in FentaRia's fields ask.</summary>
        ValidateOnValueChanged = 1 << 2
    }
}
