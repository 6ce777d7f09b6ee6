/*
 * Holds a token refresh response, with each property named exactly as its snake_case JSON key.
 */
namespace FentaRia.Models
{
    public class RefreshTockenResponseModel
    {
        public string access_token { get; set; }

        public string refresh_token { get; set; }

        public string token_type { get; set; }

        public int expires_in { get; set; }
    }
}
