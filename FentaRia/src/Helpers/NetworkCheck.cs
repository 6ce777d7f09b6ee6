/*
 * An internal class with only an empty constructor and no other members.
 */
using Xamarin.Forms;


namespace FentaRia.Helpers
{
    class NetworkCheck
    {
       
        public NetworkCheck()
        {
        }




    }
}
