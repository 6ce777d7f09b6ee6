/*
 * Builds the favourite-doctors page in code: a header with a tappable back image and a label, then
 * two list views whose bindings name members of ViewListFavDoctorViewModel. The first list shows
 * skeleton placeholder rows while a shimmer flag is set. The second list shows doctor data and
 * carries an infinite-scroll behavior.
 */
using FentaRia.ViewModels.DoctorDetails;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Extended;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Skeleton;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	[XamlFilePath ("Views\\Home\\ViewListFavDoctorPage.xaml")]
	public partial class ViewListFavDoctorPage : ContentPage
	{
		public ViewListFavDoctorPage ()
		{
			// No BindingContext is set here, so every binding stays unresolved until a caller
			// assigns one.
			InitializeComponent ();
		}

		private void InitializeComponent ()
		{
			imgBack = new Image ();
			var backTap = new TapGestureRecognizer ();
			// Tapping the back image runs the context's ClosedCommand.
			backTap.SetBinding (TapGestureRecognizer.CommandProperty, nameof (ViewListFavDoctorViewModel.ClosedCommand));
			imgBack.GestureRecognizers.Add (backTap);

			imgLogo = new Label ();

			var header = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Children = { imgBack, imgLogo }
			};

			var shimmerListView = new ListView ();
			// One flag drives the skeleton's parent, busy and visibility states, so the
			// placeholder list disappears when shimmering ends.
			shimmerListView.SetBinding (Skeleton.IsParentProperty, nameof (ViewListFavDoctorViewModel.RegularDoctorsShimmerListVisible));
			shimmerListView.SetBinding (Skeleton.IsBusyProperty, nameof (ViewListFavDoctorViewModel.RegularDoctorsShimmerListVisible));
			shimmerListView.SetBinding (ListView.ItemsSourceProperty, nameof (ViewListFavDoctorViewModel.RegularDoctorsShimmerDataList));
			shimmerListView.SetBinding (VisualElement.IsVisibleProperty, nameof (ViewListFavDoctorViewModel.RegularDoctorsShimmerListVisible));

			regularDoctorListView = new ListView ();
			regularDoctorListView.SetBinding (ListView.ItemsSourceProperty, nameof (ViewListFavDoctorViewModel.RegularDoctorsData));
			var infiniteScroll = new InfiniteScrollBehavior ();
			// The behavior's loading state follows the view model's busy flag for regular doctors.
			infiniteScroll.SetBinding (InfiniteScrollBehavior.IsLoadingMoreProperty, nameof (ViewListFavDoctorViewModel.isBusyRegularDoctors));
			regularDoctorListView.Behaviors.Add (infiniteScroll);

			Content = new StackLayout
			{
				Children = { header, shimmerListView, regularDoctorListView }
			};
		}
	}
}
