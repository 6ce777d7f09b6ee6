using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.Forms;

namespace FentaRia.GenericControls.Interfaces
{
    /// <summary>
    /// Visual side of a field, exposing the view and its validation behaviours.
    /// </summary>
    public interface IGenericControl 
    {
        /// <summary>
        /// the function that update the style when focus state changed
        /// </summary>
        void UpdateStyles();

        // a multi-validation behavior associated with the entry validation //
        MultiValidationBehavior FieldValidationBehaviors { get; }

        // the visual element of the control //
        VisualElement View { get; }
    }
}
