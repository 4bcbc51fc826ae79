// Stand-in for the Parse SDK: installation, push notifications and remote config, served by a plain local stand-in (config values
// read from the JSON file that the environment variable PARSE_CONFIG names, or set by a test; pushes sent by the host; never any network).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;

namespace Parse
{
	public class ParseObject
	{
	}

	public class ParseInstallation : ParseObject
	{
		private static readonly ParseInstallation current = new ParseInstallation();

		public static ParseInstallation CurrentInstallation
		{
			get { return current; }
		}
	}

	public class ParsePushNotificationEventArgs : EventArgs
	{
		public string StringPayload { get; private set; }

		// The payload's JSON object, field by field.
		public System.Collections.IDictionary CustomData { get; private set; }

		internal ParsePushNotificationEventArgs(string payload)
		{
			StringPayload = payload;
			// Values come out as JsonElement here, where the Parse SDK gives strings, numbers,
			// lists and dictionaries.
			CustomData = JsonSerializer.Deserialize<Dictionary<string, object>>(payload);
		}
	}

	public static class ParsePush
	{
		public static event EventHandler<ParsePushNotificationEventArgs> ParsePushNotificationReceived;

		static ParsePush()
		{
			Host.Resetting += Reset;
		}

		// Host/tests: a push notification arrives with this payload (JSON text, as the server sends it).
		public static void Receive(string payload)
		{
			Host.Print("push " + payload);
			EventHandler<ParsePushNotificationEventArgs> handler = ParsePushNotificationReceived;
			if (handler != null)
			{
				handler(null, new ParsePushNotificationEventArgs(payload));
			}
		}

		// A fresh world: nobody listening.
		private static void Reset()
		{
			ParsePushNotificationReceived = null;
		}
	}

	public class ParseConfig
	{
		// The server's config values; null when the server cannot be reached.
		private static Dictionary<string, object> serverValues = FileValues();
		private static ParseConfig current = new ParseConfig(new Dictionary<string, object>());

		private readonly Dictionary<string, object> values;

		static ParseConfig()
		{
			Host.Resetting += Reset;
		}

		private ParseConfig(Dictionary<string, object> values)
		{
			this.values = values;
		}

		// The config last fetched (empty before any fetch).
		public static ParseConfig CurrentConfig
		{
			get { return current; }
		}

		// Fetches the server's values; the task is already complete (faulted when the server cannot be reached).
		public static Task<ParseConfig> GetAsync()
		{
			if (serverValues == null)
			{
				return Task.FromException<ParseConfig>(new IOException("The Parse server cannot be reached."));
			}
			current = new ParseConfig(new Dictionary<string, object>(serverValues));
			return Task.FromResult(current);
		}

		public bool TryGetValue<T>(string key, out T result)
		{
			object value;
			if (values.TryGetValue(key, out value) && value is T)
			{
				result = (T)value;
				return true;
			}
			result = default(T);
			return false;
		}

		// Host/tests: the values the server hands out from now on (as callers read them: string, List<string>); null = server unreachable.
		public static void SetServerValues(IDictionary<string, object> values)
		{
			serverValues = values == null ? null : new Dictionary<string, object>(values);
		}

		// The values in the JSON file that PARSE_CONFIG names (strings, and arrays of strings as List<string>); none when it is unset.
		private static Dictionary<string, object> FileValues()
		{
			Dictionary<string, object> values = new Dictionary<string, object>();
			string path = Environment.GetEnvironmentVariable("PARSE_CONFIG");
			if (string.IsNullOrEmpty(path))
			{
				return values;
			}
			foreach (KeyValuePair<string, JsonElement> entry in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)))
			{
				// Numbers and booleans become their text here, where the Parse server hands them
				// out typed.
				values[entry.Key] = entry.Value.ValueKind == JsonValueKind.Array ? entry.Value.Deserialize<List<string>>() : entry.Value.ToString();
			}
			return values;
		}

		// A fresh world: a reachable server with the file's values, nothing fetched yet.
		private static void Reset()
		{
			serverValues = FileValues();
			current = new ParseConfig(new Dictionary<string, object>());
		}
	}
}
