using Xamarin.Forms;

namespace FentaRia.Views.Home {
    public partial class RequestCallBackIPNPage : global::Xamarin.Forms.ContentPage {
        /// <summary>
        /// Builds the time-window rows of a day's slots from the page's LoadTimeSlotsTemplate.
        /// </summary>
        private sealed class SlotTemplateLoader {
            internal RequestCallBackIPNPage root;

            internal object LoadDataTemplate()
            {
                return root.LoadTimeSlotsTemplate();
            }
        }
    }
}
