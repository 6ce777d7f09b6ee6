/*
 * Displays one opening-hours entry: "Closed" is shown as is, and any other detail is treated as a
 * "from-to" range whose ends lose their spaces and one leading zero.
 */
using FentaRia.Models;
using Xamarin.Forms;

namespace FentaRia.ContentViews
{
	public partial class OpneningHoursView : ContentView
	{
		public OpneningHoursView()
		{
			InitializeComponent();
		}

		public OpneningHoursView(OpeningHour item)
		{
			InitializeComponent();
			BindingContext = item;

            if (item.detail == "Closed")
                detail.Text = item.detail;
            else
            {
                // The detail needs at least one hyphen, or raw[1] is out of range; text after a
                // second hyphen is dropped.
                string[] raw = item.detail.Split('-');
                string from = raw[0].Replace(" ", "");
                string to = raw[1].Replace(" ", "");

                // For example, "09:00 - 17:00" becomes "9:00 - 17:00"; only one leading zero is
                // removed.
                if(from.StartsWith('0'))
                    from = from.Substring(1, from.Length - 1);
                if (to.StartsWith('0'))
                    to = to.Substring(1, to.Length - 1);

                detail.Text = from + " - " + to;
            }
                

        }
	}
}
