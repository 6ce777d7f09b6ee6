// Stand-in server: the outside look-ups the app calls (place autocomplete and details, the
// postcode search, the IP address and IP location), answered from the seed's suburbs under the
// same paths as the real services, so only the scheme and host of the app's URLs change.
namespace FentaRia.Server
{
    public static class LookupRoutes
    {
        static string PlaceId(Suburb s) => $"au-{s.Postcode}-{s.Name.ToLowerInvariant().Replace(' ', '-')}";

        public static void Map(WebApplication app, Store s)
        {
            // Place autocomplete: suburbs whose name holds the input, as "{name} {state}, Australia".
            app.MapGet("/maps/api/place/autocomplete/json", (HttpRequest req) =>
            {
                var input = req.Query["input"].ToString().Trim();
                var predictions = s.Seed.Suburbs
                    .Select(x => (x, at: input.Length == 0 ? -1 : x.Name.IndexOf(input, StringComparison.OrdinalIgnoreCase)))
                    .Where(m => m.at >= 0).OrderBy(m => m.at).ThenBy(m => m.x.Name).Take(5)
                    .Select(m => new
                    {
                        description = $"{m.x.Name} {m.x.State}, Australia",
                        id = PlaceId(m.x),
                        place_id = PlaceId(m.x),
                        reference = PlaceId(m.x),
                        structured_formatting = new { main_text = m.x.Name, secondary_text = $"{m.x.State}, Australia" },
                        terms = new[] { new { offset = 0, value = m.x.Name }, new { offset = m.x.Name.Length + 1, value = m.x.State }, new { offset = m.x.Name.Length + m.x.State.Length + 3, value = "Australia" } },
                        types = new[] { "locality", "political", "geocode" },
                        matched_substrings = new[] { new { length = input.Length, offset = m.at } },
                    }).ToList();
                return Results.Json(new { status = predictions.Count > 0 ? "OK" : "ZERO_RESULTS", predictions });
            });

            app.MapGet("/maps/api/place/details/json", (HttpRequest req) =>
            {
                var id = req.Query["placeid"].ToString();
                if (id.Length == 0) id = req.Query["place_id"];
                var x = s.Seed.Suburbs.FirstOrDefault(z => PlaceId(z) == id);
                if (x == null) return Results.Json(new { status = "NOT_FOUND" });
                return Results.Json(new
                {
                    status = "OK",
                    result = new
                    {
                        place_id = id, name = x.Name, formatted_address = $"{x.Name} {x.State} {x.Postcode}, Australia",
                        geometry = new { location = new { lat = x.Latitude, lng = x.Longitude } },
                    },
                });
            });

            // The postcode search: suburbs with that postcode.
            app.MapGet("/Umbraco/api/LocationsApi/SuburbSearch", (HttpRequest req) =>
            {
                var query = req.Query["Query"].ToString().Trim();
                return Results.Json(s.Seed.Suburbs.Where(x => x.Postcode == query)
                    .Select(x => new { State = x.State, Locality = x.Name, Postcode = x.Postcode, Latitude = x.Latitude, Longitude = x.Longitude }).ToList(), Api.Options);
            });

            // IP address: the caller's address as this server sees it.
            app.MapGet("/", (HttpContext c) =>
            {
                var ip = c.Connection.RemoteIpAddress?.MapToIPv4().ToString() ?? "127.0.0.1";
                return c.Request.Query["format"] == "json" ? Results.Json(new { ip }) : Results.Text(ip);
            });

            // IP location: no address here can be placed on a map, so every one answers the seed's point.
            app.MapGet("/json/{ip?}", (HttpContext c, string ip) => Results.Json(new
            {
                status = "success", country = "Australia", countryCode = "AU",
                lat = s.Seed.IpLatitude, lon = s.Seed.IpLongitude,
                query = ip ?? c.Connection.RemoteIpAddress?.MapToIPv4().ToString(),
            }));
        }
    }
}
