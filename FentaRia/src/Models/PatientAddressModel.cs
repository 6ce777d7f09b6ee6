/*
 * Models the JSON of a place-autocomplete response. RootObject carries the status, the list of
 * predictions and a next-page token. Each PredictionModel carries its description, ids, structured
 * main and secondary text, terms, types and matched-substring ranges. JsonProperty attributes map
 * the snake_case keys to the properties. Classes without attributes depend on their property names
 * matching the keys.
 */
using System.Collections.Generic;

namespace FentaRia.Models
{
    public class PredictionModel
    {
        [Newtonsoft.Json.JsonProperty("description")]
        public string Description { get; set; }
        [Newtonsoft.Json.JsonProperty("id")]
        public string Id { get; set; }
        [Newtonsoft.Json.JsonProperty("place_id")]
        public string PlaceId { get; set; }
        [Newtonsoft.Json.JsonProperty("reference")]
        public string Reference { get; set; }
        [Newtonsoft.Json.JsonProperty("structured_formatting")]
        public StructuredFormatting StructuredFormatting { get; set; }
        [Newtonsoft.Json.JsonProperty("terms")]
        public List<Term> terms { get; set; }
        [Newtonsoft.Json.JsonProperty("types")]
        public List<string> types { get; set; }

        [Newtonsoft.Json.JsonProperty("matched_substrings")]
        public List<MatchedSubstring> matched_substrings { get; set; }


        /// <summary>
        /// IsBusy has no attribute, so Newtonsoft fills it only from a key named IsBusy, matched
        /// case-insensitively. Otherwise it stays false after deserialising.
        /// </summary>
        public bool IsBusy { get; set; }
        


    }
    public class StructuredFormatting
    {
        [Newtonsoft.Json.JsonProperty("main_text")]
        public string MainText { get; set; }
        [Newtonsoft.Json.JsonProperty("secondary_text")]
        public string SecondaryText { get; set; }

        public bool IsBusy { get; set; }

    }
    public class RootObject
    {
        [Newtonsoft.Json.JsonProperty("status")]
        public string Status { get; set; }
        [Newtonsoft.Json.JsonProperty("predictions")]
        public List<PredictionModel> AutoCompletePlaces { get; set; }
        [Newtonsoft.Json.JsonProperty("next_page_token")]
        public string next_page_token { get; set; }

    }
    public class MatchedSubstring
    {
        /// <summary>
        /// offset and length mark a character span. For example, offset 0 and length 3 cover the
        /// first three characters of the matched text.
        /// </summary>
        public int length { get; set; }
        public int offset { get; set; }

    }

    public class MainTextMatchedSubstring
    {
        public int length { get; set; }
        public int offset { get; set; }

    }

    public class Term
    {
        public int offset { get; set; }
        public string value { get; set; }


    }

}
