using Acr.UserDialogs;

namespace FentaRia.UtilityClasses
{
    /// <summary>
    /// A short confirmation shown as a toast, in the grey two-second style the pages use with
    /// UserDialogs.
    /// </summary>
    public static class ToastMessage
    {
        public static void Toast(string message)
        {
            UserDialogs.Instance.Toast(new ToastConfig(message).SetDuration(2000).SetBackgroundColor(System.Drawing.Color.Gray));
        }
    }
}
