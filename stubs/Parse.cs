// Stand-in for the Parse .NET client: ParseObject and its query, as real REST calls to the Parse server
// at PARSE_SERVER_URL (default http://127.0.0.1:1337/parse) with PARSE_APPLICATION_ID (default sniper).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace Parse
{
	public class ParseObject
	{
		readonly Dictionary<string, object> fields = new Dictionary<string, object>();
		public object this[string key] => fields[key];
		public static ParseQuery GetQuery(string className) => new ParseQuery(className, new Dictionary<string, object>());

		internal ParseObject(JsonElement json)
		{
			// Every non-string field is kept as its JSON text, so a number reads back as a string,
			// whereas the Parse client returns numeric values.
			foreach (JsonProperty p in json.EnumerateObject())
				fields[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.ToString();
		}
	}

	public class ParseQuery
	{
		static readonly HttpClient http = new HttpClient();
		readonly string className;
		readonly Dictionary<string, object> where;

		internal ParseQuery(string className, Dictionary<string, object> where)
		{
			this.className = className;
			this.where = where;
		}

		public ParseQuery WhereEqualTo(string key, object value) => new ParseQuery(className, new Dictionary<string, object>(where) { [key] = value });

		public async Task<IEnumerable<ParseObject>> FindAsync()
		{
			string server = Environment.GetEnvironmentVariable("PARSE_SERVER_URL") ?? "http://127.0.0.1:1337/parse";
			var request = new HttpRequestMessage(HttpMethod.Get, server + "/classes/" + className + "?where=" + Uri.EscapeDataString(JsonSerializer.Serialize(where)));
			request.Headers.Add("X-Parse-Application-Id", Environment.GetEnvironmentVariable("PARSE_APPLICATION_ID") ?? "sniper");
			HttpResponseMessage response = await http.SendAsync(request);
			string body = await response.Content.ReadAsStringAsync();
			if (!response.IsSuccessStatusCode)
				throw new HttpRequestException("Parse server answered " + (int)response.StatusCode + ": " + body);
			return JsonDocument.Parse(body).RootElement.GetProperty("results").EnumerateArray().Select(r => new ParseObject(r)).ToList();
		}
	}
}
