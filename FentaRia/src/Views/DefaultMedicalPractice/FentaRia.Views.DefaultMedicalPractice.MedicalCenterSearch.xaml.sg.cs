using Xamarin.Forms;

namespace FentaRia.Views.DefaultMedicalPractice {
    public partial class MedicalCenterSearch : global::Xamarin.Forms.ContentPage {
        /// <summary>
        /// Builds one row of the medical centre list from the page's LoadMedicalCenterTemplate.
        /// </summary>
        private sealed class MedicalCenterItemTemplate {
            internal object[] parentValues;

            internal MedicalCenterSearch root;

            internal object LoadDataTemplate()
            {
                return root.LoadMedicalCenterTemplate();
            }
        }

        /// <summary>
        /// Builds one placeholder row of the list shown while locations load, from the page's
        /// shimmer LoadDataTemplate.
        /// </summary>
        private sealed class LocationShimmerItemTemplate {
            internal object[] parentValues;

            internal MedicalCenterSearch root;

            internal object LoadDataTemplate()
            {
                return root.LoadDataTemplate();
            }
        }
    }
}
