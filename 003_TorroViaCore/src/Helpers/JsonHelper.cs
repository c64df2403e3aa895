/*
 * Reads and edits JSON text through a small dotted path language. ParsePath splits a path such as
 * profiles[name=Default].prefs into steps. Reading walks those steps over a JsonDocument through
 * SelectToken. Writing walks the same steps over a mutable JsonNode tree through SetToken and then
 * serializes the tree. A step is a plain property name, label[n] for an index, label[field=value]
 * for the first object whose string field equals value, label[=value] for the first equal string
 * in an array, or label[*] as a wildcard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace TorroVia.Core.Helpers
{
	public static class JsonHelper
	{
		// REGEX
		private static readonly Regex _indexRegex = new Regex(@"([a-zA-Z0-9_]+)\[([0-9]+)\]", RegexOptions.Compiled);
		/// <summary>
		/// Group 1 is the label and group 2 is either field=value or "*"; groups 3 and 4 hold the
		/// field and value, and both are empty for "*".
		/// </summary>
		private static readonly Regex _objectSearchRegex = new Regex(@"([a-zA-Z0-9_]+)\[(([a-zA-Z0-9_]+)=([^\]]+)|\*)\]", RegexOptions.Compiled);
		private static readonly Regex _stringSearchRegex = new Regex(@"([a-zA-Z0-9_]+)\[=([^\]]+)\]", RegexOptions.Compiled);
		/// <summary>
		/// Each match is one step: a quoted or bare name, optionally followed by one bracket, or a
		/// lone bracket, while dots between matches only separate them; a.b[0].c gives a, b[0] and
		/// c.
		/// </summary>
		private static readonly Regex _pathOrArrayRegex = new(@"(""[^""]*""(\[[^\]]*\])?|[^\.\[\]]+(\[[^\]]*\])?|\[[^\]]*\])", RegexOptions.Compiled);

		/// <summary>
		/// Returns null when the path cannot be reached or the text fails to parse, so nothing is
		/// written back; on success the whole file is serialized again.
		/// </summary>
		public static string SetValueInJson<T>(string json, string settingPath, T newValue)
		{
			if (string.IsNullOrWhiteSpace(json) || string.IsNullOrWhiteSpace(settingPath))
			{
				return null;
			}

			try
			{
				// A root that is an array or a scalar becomes null here, SetToken then fails at
				// its first step, and the call returns null.
				var root = JsonNode.Parse(json) as JsonObject;
				// Missing plain properties on the way are created as empty objects, but index and
				// search steps never create anything.
				var edited = SetToken(root, settingPath, JsonValue.Create(newValue));

				if (edited)
				{
					return JsonSerializer.Serialize(root);
				}
			}
			catch
			{
			}

			return null;
		}

		public static T? GetValuefromJson<T>(string json, string settingPath) where T : struct
		{
			if (string.IsNullOrWhiteSpace(json) || string.IsNullOrWhiteSpace(settingPath))
			{
				return null;
			}

			using var jsonDoc = JsonDocument.Parse(json);
			var node = jsonDoc.RootElement.SelectToken(settingPath);

			if (node.HasValue)
			{
				// A JSON true found at the path becomes true for T=bool; a value of the wrong kind
				// throws, because this method has no catch.
				return JsonSerializer.Deserialize<T>(node.Value);
			}

			return null;
		}

		public static string? GetStringValuefromJson(string json, string settingPath)
		{
			if (string.IsNullOrWhiteSpace(json) || string.IsNullOrWhiteSpace(settingPath))
			{
				return null;
			}

			using var jsonDoc = JsonDocument.Parse(json);
			var node = jsonDoc.RootElement.SelectToken(settingPath);

			if (node.HasValue)
			{
				// Only a JSON string or null deserializes to string; a number or object at the
				// path throws.
				return JsonSerializer.Deserialize<string>(node.Value);
			}

			return null;
		}
		
		public static IEnumerable<string> GetValuesFromArray(string json, string path, string arrayPath)
		{
			if (string.IsNullOrWhiteSpace(json) || string.IsNullOrWhiteSpace(path))
			{
				return [];
			}

			try
			{
				using var jsonDoc = JsonDocument.Parse(json);
				var arr = jsonDoc.RootElement.SelectToken(path);

				// The path must end on an array; an object or a missing step gives an empty
				// result.
				if (arr is not { ValueKind: JsonValueKind.Array })
				{
					return [];
				}

				if (string.IsNullOrWhiteSpace(arrayPath))
				{
					return JsonSerializer.Deserialize<IEnumerable<string>>(arr.Value);
				}
				
				var values = new List<string>();

				foreach (var o in arr.Value.EnumerateArray())
				{
					// arrayPath is resolved inside each element: path items with arrayPath name
					// over [{"name":"x"},{}] yields only x. An element that is not an object, or a
					// found value that is neither a string nor null, throws, and the catch turns
					// the whole result empty.
					var s = o.SelectToken(arrayPath) is { } token ? JsonSerializer.Deserialize<string>(token) : null;

					if (s != null)
					{
						values.Add(s);
					}
				}

				return values;

			}
			catch
			{
			}

			return [];
		}

		public static string? GetRawStringfromJsonElement(string json, string settingPath)
		{
			if (string.IsNullOrWhiteSpace(json) || string.IsNullOrWhiteSpace(settingPath))
			{
				return null;
			}

			using var jsonDoc = JsonDocument.Parse(json);
			var node = jsonDoc.RootElement.SelectToken(settingPath);

			// GetRawText keeps JSON syntax, so a string comes back with its quotes and an object
			// comes back as its full text.
			return node?.GetRawText();
		}

		public static string RemoveValueFromArray(string json, string arrayPath, string value)
		{
			if (string.IsNullOrWhiteSpace(json) || string.IsNullOrWhiteSpace(arrayPath))
				return json;

			try
			{
				var root = JsonNode.Parse(json) as JsonObject;
				JsonNode? current = root;

				// Steps here are only plain property names and bracket syntax is not interpreted;
				// reaching a JsonArray makes the string indexer throw, which the catch absorbs.
				foreach (var part in ParsePath(arrayPath))
				{
					current = current?[part];
					if (current == null) 
						return json;
				}

				if (current is JsonArray array)
				{
					bool removed = false;
					// Walking backwards means RemoveAt never shifts an index still to be visited.
					// Every equal string is removed, and items that are not strings are skipped.
					for (int i = array.Count - 1; i >= 0; i--)
					{
						if (array[i] is JsonValue val && val.TryGetValue(out string? strValue) && strValue == value)
						{
							array.RemoveAt(i);
							removed = true;
						}
					}

					if (removed)
						return JsonSerializer.Serialize(root);
				}
			}
			catch
			{
			}

			// A miss returns the input unchanged rather than null.
			return json;
		}

		// Extension for System.Text.Json (Reading)
		public static JsonElement? SelectToken(this JsonElement element, string path)
		{
			var parts = ParsePath(path);
			return SelectTokenFromParts(element, parts, 0);
		}
		
		/// <summary>
		/// Walks parts from startIndex, narrowing current one step at a time; the start index lets
		/// the wildcard branch resume the same path inside a subtree. A step is tested as an index,
		/// then as an object search, then as a string search, and is otherwise a plain name.
		/// </summary>
		private static JsonElement? SelectTokenFromParts(JsonElement element, List<string> parts, int startIndex)
		{
			var current = element;

			for (int i = startIndex; i < parts.Count; i++)
			{
				var part = parts[i];
				var indexMatch = _indexRegex.Match(part);
				var objSearchMatch = _objectSearchRegex.Match(part);
				var stringSearchMatch = _stringSearchRegex.Match(part);

				if (indexMatch.Success)
				{
					string label = indexMatch.Groups[1].Value;
					int index = int.Parse(indexMatch.Groups[2].Value);
					// A label that is missing or not an array, or an index past the end such as
					// list[3] on two items, ends the lookup with null.
					if (current.TryGetProperty(label, out var arrayProp) && arrayProp.ValueKind == JsonValueKind.Array)
					{
						if (arrayProp.GetArrayLength() > index)
							current = arrayProp[index];
						else return null;
					}
					else return null;
				}
				else if (objSearchMatch.Success)
				{
					string label = objSearchMatch.Groups[1].Value;
					bool searchAny = objSearchMatch.Groups[2].Value.Equals("*");
					string searchField = objSearchMatch.Groups[3].Value;
					string searchValue = objSearchMatch.Groups[4].Value;
					
					if (current.TryGetProperty(label, out var arrayProp))
					{
						if (arrayProp.ValueKind == JsonValueKind.Array)
						{
							var found = false;
							foreach (var item in arrayProp.EnumerateArray())
							{
								// A "*" step returns the whole array as soon as it has at least
								// one item, so later steps are not applied; an empty array
								// matches nothing.
								if (searchAny && arrayProp.ValueKind == JsonValueKind.Array)
								{
									return arrayProp;
								}
								
								// Only string fields are compared, exactly, so id=5 never matches
								// a numeric 5; the first matching object wins.
								if (item.ValueKind == JsonValueKind.Object &&
								    item.TryGetProperty(searchField, out var field) &&
								    field.ValueKind == JsonValueKind.String &&
								    field.GetString() == searchValue)
								{
									current = item;
									found = true;
									break;
								}
							}

							if (!found) return null;
						}
						else if (arrayProp.ValueKind == JsonValueKind.Object)
						{
							if (searchAny)
							{
								// We are looking for the structure somewhere deep within this object
								// We don't 'consume' the current 'part' because the next 'part' 
								// is likely the nested array we want to reach.
								if (i + 1 < parts.Count)
								{
									foreach (var property in arrayProp.EnumerateObject())
									{
										// Try to find the rest of the path starting inside this property
										if (property.Value.ValueKind != JsonValueKind.Object) continue;
										var futureResult = SelectTokenFromParts(property.Value, parts, i + 1);
										if (futureResult != null)
										{
											// We found a match in the subtree! 
											// Return it immediately (don't update 'current' to avoid 
											// breaking GetValuesFromArray's need for a JsonArray)
											return futureResult;
										}
									}
								}
								// If it's a terminal search (*) or no match was found deeper, set current
								current = arrayProp;
							}
							else
							{
								// Without "*", a label naming an object works as a filter: the
								// object is kept only if its own field holds the value.
								if (arrayProp.TryGetProperty(searchField, out var field) &&
									field.ValueKind == JsonValueKind.String &&
									field.GetString() == searchValue)
								{
									current = arrayProp;
								}
								else return null;
							}
						}
						else return null;
					}
					else return null;
				}
				else if (stringSearchMatch.Success)
				{
					string label = stringSearchMatch.Groups[1].Value;
					string searchValue = stringSearchMatch.Groups[2].Value;
					
					// If no string in the array equals the value, or the label is absent, nothing
					// matches.
					if (current.TryGetProperty(label, out var arrayProp))
					{
						if (arrayProp.ValueKind == JsonValueKind.Array)
						{
							var found = false;
							foreach (var item in arrayProp.EnumerateArray())
							{
								if (item.ValueKind == JsonValueKind.String && item.GetString() == searchValue)
								{
									current = item;
									found = true;
									break;
								}
							}

							if (!found) return null;
						}
						else return null;
					}
					else return null;
				}
				else
				{
					if (current.TryGetProperty(part, out var prop))
					{
						current = prop;
					}
					else return null;
				}
			}
			return current;
		}
		
		public static bool SetToken(JsonNode? node, string path, JsonNode? newValue)
		{
			var parts = ParsePath(path);
			return SetTokenFromParts(node, parts, 0, newValue);
		}

		/// <summary>
		/// Each step records next, the node it reaches, and setter, which replaces that node in its
		/// parent. On the last step setter stores newValue, so a search step that ends the path
		/// replaces the whole matched item.
		/// </summary>
		private static bool SetTokenFromParts(JsonNode? node, List<string> parts, int startIndex, JsonNode? newValue)
		{
			var current = node;

			for (int i = startIndex; i < parts.Count; i++)
			{
				var part = parts[i];
				bool isLast = (i == parts.Count - 1);

				// Explicitly define the action and the target
				Action<JsonNode?> setter;
				JsonNode? next;

				var indexMatch = _indexRegex.Match(part);
				var objSearchMatch = _objectSearchRegex.Match(part);
				var stringSearchMatch = _stringSearchRegex.Match(part);

				if (indexMatch.Success)
				{
					int index = int.Parse(indexMatch.Groups[2].Value);
					if (current is not JsonObject parentObj || parentObj[indexMatch.Groups[1].Value] is not JsonArray arr || arr.Count <= index) return false;
					setter = v => arr[index] = v;
					next = arr[index];
				}
				else if (objSearchMatch.Success)
				{
					bool searchAny = objSearchMatch.Groups[2].Value.Equals("*");
					string searchField = objSearchMatch.Groups[3].Value;
					string searchValue = objSearchMatch.Groups[4].Value;
					string propertyName = objSearchMatch.Groups[1].Value;
					JsonObject? parent = current as JsonObject;
					if (parent == null || parent[propertyName] == null) return false;
					var arrayCandidate = parent[propertyName];
					// A "*" that is not the last step, over an object, tries the rest of the path
					// in each object-valued property and stops at the first success. For example,
					// prefs[*].enabled on {"prefs":{"a":{},"b":{}}} sets a.enabled, because plain
					// steps create what is missing.
					if (searchAny && !isLast)
					{
						if (arrayCandidate is JsonObject nestedObj)
						{
							foreach (var prop in nestedObj.ToList())
							{
								if (prop.Value is JsonObject)
								{
									if (SetTokenFromParts(prop.Value, parts, i + 1, newValue))
										return true;
								}
							}

							return false;
						}
					}
					
					// Otherwise "*" targets the labelled value itself: as the last step it is
					// replaced whole, and as a middle step over an array the next step fails
					// because it needs an object.
					if (searchAny)
					{
						setter = v => parent[propertyName] = v;
						next = arrayCandidate;
					}
					else
					{
						if (arrayCandidate is JsonArray foundArray)
						{
							var index = foundArray.ToList().FindIndex(item =>
								item is JsonObject obj && HasStringValue(obj[searchField], searchValue));
							if (index < 0) return false;

							setter = v => foundArray[index] = v;
							next = foundArray[index];
						}
						else if (arrayCandidate is JsonObject obj && HasStringValue(obj[searchField], searchValue))
						{
							setter = v => parent[propertyName] = v;
							next = arrayCandidate;
						}
						else return false;
					}
				}
				else if (stringSearchMatch.Success)
				{
					string searchValue = stringSearchMatch.Groups[2].Value;
					if (current is not JsonObject parentObj || parentObj[stringSearchMatch.Groups[1].Value] is not JsonArray arr) return false;
					int index = arr.ToList().FindIndex(item => HasStringValue(item, searchValue));
					if (index < 0) return false;
					setter = v => arr[index] = v;
					next = arr[index];
				}
				else
				{
					if (current is not JsonObject parent) return false;
					// Only plain steps create missing containers: a.b.c on {} yields
					// {"a":{"b":{"c":value}}}.
					if (!isLast && parent[part] == null) parent[part] = new JsonObject();
					setter = v => parent[part] = v;
					next = parent[part];
				}

				if (isLast)
				{
					setter(newValue);
					return true;
				}

				current = next;
			}

			return false;
		}

		/// <summary>
		/// True only for a JSON string equal to value; numbers, booleans and null never match.
		/// </summary>
		private static bool HasStringValue(JsonNode? node, string value) =>
			node is JsonValue val && val.TryGetValue(out string? str) && str == value;
		
		private static List<string> ParsePath(string path)
		{
			var parts = new List<string>();
			var matches = _pathOrArrayRegex.Matches(path);
			foreach (System.Text.RegularExpressions.Match match in matches)
			{
				string val = match.Value;

				// Handle quoted properties: "\"Key.With.Dot\"" -> Key.With.Dot
				if (val.StartsWith("\""))
				{
					// Text after the closing quote, such as a bracket, is kept, so "k"[0] becomes
					// k[0].
					int closing = val.IndexOf('"', 1);
					val = val.Substring(1, closing - 1) + val.Substring(closing + 1);
				}

				parts.Add(val);
			}

			return parts;
		}
	}
}
