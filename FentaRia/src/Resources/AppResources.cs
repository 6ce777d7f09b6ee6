namespace FentaRia.Resources
{
    /// <summary>
    /// Texts the pages show in alerts.
    /// </summary>
    public static class AppResources
    {
        public static string success_title => "Success";
        public static string error_title => "Error";
        public static string button_ok => "OK";
    }
}
