/*
 * A named store of values (ScoreData objects and ints) kept in one file. Save writes every value
 * as JSON; Load reads the file back, and TryGetValue gives each value as the type asked for.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

public class SaveData {
	private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

	public string name;
	// Values read from a file stay JsonElement until TryGetValue asks for their type.
	public Dictionary<string, object> values = new Dictionary<string, object>();

	[JsonConstructor]
	public SaveData(string name) {
		this.name = name;
	}

	public object this[string key] {
		set { values[key] = value; }
	}

	public void Save(string path) {
		File.WriteAllText(path, JsonSerializer.Serialize(this, options));
	}

	public static SaveData Load(string path) {
		return JsonSerializer.Deserialize<SaveData>(File.ReadAllText(path), options);
	}

	/// <summary>
	/// False, with the default value, for a key never set.
	/// </summary>
	public bool TryGetValue<T>(string key, out T value) {
		object stored;
		if (!values.TryGetValue(key, out stored)) {
			value = default(T);
			return false;
		}
		value = stored is JsonElement ? ((JsonElement)stored).Deserialize<T>(options) : (T)stored;
		return true;
	}
}
