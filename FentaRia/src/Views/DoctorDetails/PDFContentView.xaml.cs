/*
 * Builds the Grid's XAML-defined layout and sets the given DoctorMedicalDetails as its binding
 * context, so the view's XAML bindings resolve against that object.
 */
using FentaRia.ViewModels.DoctorDetails;
using Xamarin.Forms;

namespace FentaRia.Views.DoctorDetails
{
    public partial class PDFContentView : Grid
    {
        public PDFContentView(DoctorMedicalDetails doctorMedicalDetails)
        {
            InitializeComponent();
            BindingContext = doctorMedicalDetails;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }
    }
}
