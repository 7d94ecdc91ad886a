// Stand-in for JsonFx.Json (JsonWriter.Serialize, JsonReader.Deserialize<T>), handed on to System.Text.Json
// with public fields included.
using System.Text.Json;

namespace JsonFx.Json
{
	public static class JsonWriter
	{
		public static string Serialize(object value) { return JsonSerializer.Serialize(value, value.GetType(), JsonReader.Options); }
	}

	public static class JsonReader
	{
		internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

		public static T Deserialize<T>(string value) { return JsonSerializer.Deserialize<T>(value, Options); }
	}
}
