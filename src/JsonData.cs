using System.Collections.Generic;

namespace BRANOLIO.Util.Json
{
	/// <summary>
	///   Represents a JSON value: an object, an array, a string or an integer.
	/// </summary>
	public class JsonData
	{
		private Dictionary<string,JsonData> _properties = null;
		private List<JsonData> _items = null;
		private object _value = null;

		/// <summary>
		///   Gets or sets the value of a property of this object; a missing property reads as null.
		/// </summary>
		/// <param name="key">The name of the property.</param>
		public JsonData this[string key]
		{
			get
			{
				JsonData value = null;
				_properties.TryGetValue(key, out value);
				return value;
			}
			set
			{
				_properties[key] = value;
			}
		}

		/// <summary>
		///   Gets the property names of this object.
		/// </summary>
		public IEnumerable<string> Keys
		{
			get { return _properties.Keys; }
		}

		/// <summary>
		///   Gets the number of items in this array.
		/// </summary>
		public int Count
		{
			get { return _items.Count; }
		}

		/// <summary>
		///   Creates a new, empty JSON object.
		/// </summary>
		/// <returns>A new JSON object.</returns>
		public static JsonData CreateObject()
		{
			return new JsonData { _properties = new Dictionary<string,JsonData>() };
		}

		/// <summary>
		///   Creates a new, empty JSON array.
		/// </summary>
		/// <returns>A new JSON array.</returns>
		public static JsonData CreateArray()
		{
			return new JsonData { _items = new List<JsonData>() };
		}

		/// <summary>
		///   Converts a string to a JSON string.
		/// </summary>
		/// <param name="value">The string.</param>
		public static implicit operator JsonData(string value)
		{
			return new JsonData { _value = value };
		}

		/// <summary>
		///   Converts an integer to a JSON number.
		/// </summary>
		/// <param name="value">The integer.</param>
		public static implicit operator JsonData(int value)
		{
			return new JsonData { _value = value };
		}

		/// <summary>
		///   Adds an item to this array.
		/// </summary>
		/// <param name="item">The item to add.</param>
		public void Add(JsonData item)
		{
			_items.Add(item);
		}

		/// <summary>
		///   Gets the item at the given index of this array.
		/// </summary>
		/// <param name="index">The index of the item.</param>
		/// <returns>The item.</returns>
		public JsonData Get(int index)
		{
			return _items[index];
		}

		/// <summary>
		///   Gets the string value of a property of this object.
		/// </summary>
		/// <param name="key">The name of the property.</param>
		/// <returns>The string, or null if the property is missing or not a string.</returns>
		public string GetString(string key)
		{
			var property = this[key];
			return property != null ? property._value as string : null;
		}

		/// <summary>
		///   Gets the integer value of a property of this object.
		/// </summary>
		/// <param name="key">The name of the property.</param>
		/// <param name="defaultValue">The value to return if the property is missing.</param>
		/// <returns>The integer, the default value if the property is missing, or null if it is not an integer.</returns>
		public int? GetInteger(string key, int? defaultValue)
		{
			var property = this[key];
			return property != null ? property._value as int? : defaultValue;
		}
	}
}
