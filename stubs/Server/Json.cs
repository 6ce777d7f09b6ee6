// Stand-in server: reading request bodies in either casing and writing the API's envelope.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace FentaRia.Server
{
    /// <summary>A JSON request body whose names are matched without regard to case, values read leniently.</summary>
    public class Body
    {
        readonly JsonObject json;

        public Body(JsonObject json) { this.json = json ?? new JsonObject(new JsonNodeOptions { PropertyNameCaseInsensitive = true }); }

        public static async Task<Body> Read(HttpRequest request)
        {
            using var reader = new StreamReader(request.Body);
            var text = await reader.ReadToEndAsync();
            try
            {
                return new Body(JsonNode.Parse(string.IsNullOrWhiteSpace(text) ? "{}" : text, new JsonNodeOptions { PropertyNameCaseInsensitive = true }) as JsonObject);
            }
            catch (JsonException)
            {
                return new Body(null);
            }
        }

        public Body Child(string name) => new Body(json[name] as JsonObject);

        public bool Has(string name) => json[name] != null;

        public string Str(string name)
        {
            var node = json[name];
            if (node == null) return null;
            return node.GetValueKind() == JsonValueKind.String ? node.GetValue<string>() : node.ToJsonString();
        }

        public int Int(string name) => IntOrNull(name) ?? 0;

        public int? IntOrNull(string name) =>
            double.TryParse(Str(name), NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? (int)d : null;

        public bool Bool(string name) => (Str(name) ?? "").Trim().Equals("true", StringComparison.OrdinalIgnoreCase) || Str(name) == "1";

        public DateTime? Date(string name) => Api.ParseDate(Str(name));
    }

    public static class Api
    {
        /// <summary>Names are written exactly as the code spells them.</summary>
        public static readonly JsonSerializerOptions Options = new() { PropertyNamingPolicy = null };

        /// <summary>The envelope {StatusCode, Data, Message}, sent with HTTP status <paramref name="http"/>.</summary>
        public static IResult Envelope(int statusCode, object data = null, string message = null, int http = 200) =>
            Results.Json(new { StatusCode = statusCode, Data = data, Message = message ?? (statusCode < 300 ? "Success" : null) }, Options, statusCode: http);

        public static IResult Ok(object data, string message = null) => Envelope(200, data, message);

        public static IResult Error(int http, string message) => Envelope(http, null, message, http);

        public static IResult Unauthorized() => Error(401, "Unauthorized");

        /// <summary>
        /// A date sent as ISO-8601 (with or without an offset; the wall-clock time written is kept),
        /// as Refit's invariant "MM/dd/yyyy HH:mm:ss", as "MM/yyyy" or as "dd/MM/yyyy".
        /// </summary>
        public static DateTime? ParseDate(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            text = text.Trim().Trim('"');
            if (text.Contains('T') && DateTimeOffset.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dto))
                return DateTime.SpecifyKind(dto.DateTime, DateTimeKind.Unspecified);
            if (DateTime.TryParseExact(text, new[] { "MM/yyyy", "M/yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out var my))
                return my;
            if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d))
                return DateTime.SpecifyKind(d, DateTimeKind.Unspecified);
            if (DateTime.TryParse(text, new CultureInfo("en-AU"), DateTimeStyles.None, out d))
                return DateTime.SpecifyKind(d, DateTimeKind.Unspecified);
            return null;
        }

        public static int QInt(HttpRequest r, string name, int fallback = 0) =>
            int.TryParse(r.Query[name], NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : fallback;

        public static double QDouble(HttpRequest r, string name) =>
            double.TryParse(r.Query[name], NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : 0;

        public static bool QBool(HttpRequest r, string name) =>
            string.Equals(r.Query[name], "true", StringComparison.OrdinalIgnoreCase) || r.Query[name] == "1";
    }
}
