/*
 * Holds authorization state for a session: a flag, the access, refresh and ID tokens, the scope,
 * and when the access token expires.
 */
using System;

namespace FentaRia.Helpers
{
    public class AuthInfo
    {
        public bool IsAuthorized { get; set; }

        public string AccessToken { get; set; }

        public string RefreshToken { get; set; }

        public string Scope { get; set; }

        public string IdToken { get; set; }
        
        public DateTime accessTokenExpirationDate { get; set; }
    }
}
