// Stand-in for the part of LitJson (JsonMapper, JsonData, JsonWriter, IJsonWrapper) that the
// project does not hold; its own LitJson files stay in src. Newtonsoft.Json does the work underneath.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LitJson
{
    public interface IJsonWrapper
    {
    }

    public class JsonWriter
    {
        readonly StringBuilder _text = new StringBuilder();

        internal void Write(string json)
        {
            _text.Append(json);
        }

        public override string ToString()
        {
            return _text.ToString();
        }
    }

    public class JsonData : IJsonWrapper, IDictionary
    {
        readonly object _value;                 // string, bool, long, double 또는 null
        readonly List<JsonData> _list;
        readonly IDictionary _object;

        JsonData(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Array:
                    _list = new List<JsonData>();
                    foreach (JToken item in token)
                        _list.Add(new JsonData(item));
                    break;
                case JTokenType.Object:
                    _object = new System.Collections.Specialized.OrderedDictionary();
                    foreach (JProperty property in ((JObject)token).Properties())
                        _object[property.Name] = new JsonData(property.Value);
                    break;
                default:
                    _value = ((JValue)token).Value;
                    break;
            }
        }

        internal static JsonData From(string json)
        {
            return new JsonData(JToken.Parse(json));
        }

        public int Count { get { return _list != null ? _list.Count : Object.Count; } }

        public JsonData this[int index] { get { return _list[index]; } }

        public JsonData this[string key] { get { return (JsonData)Object[key]; } }

        IDictionary Object
        {
            get
            {
                if (_object == null)
                    throw new InvalidOperationException("JsonData is not an object");
                return _object;
            }
        }

        public static explicit operator bool(JsonData data) { return Convert.ToBoolean(data._value); }
        /// <summary>
        /// Converts whatever value is held with Convert.ToInt32, so a string "5" or a double yields
        /// a number and an integer beyond int range throws OverflowException, unlike LitJson, which
        /// throws InvalidCastException unless the data holds an int.
        /// </summary>
        public static explicit operator int(JsonData data) { return Convert.ToInt32(data._value); }
        public static explicit operator long(JsonData data) { return Convert.ToInt64(data._value); }
        public static explicit operator double(JsonData data) { return Convert.ToDouble(data._value); }
        /// <summary>
        /// Any held value becomes a string here, unlike LitJson, which throws InvalidCastException
        /// when the data does not hold a string.
        /// </summary>
        public static explicit operator string(JsonData data) { return data._value == null ? null : Convert.ToString(data._value, System.Globalization.CultureInfo.InvariantCulture); }

        public override string ToString()
        {
            if (_list != null) return "JsonData array";
            if (_object != null) return "JsonData object";
            return (string)this;
        }

        object IDictionary.this[object key] { get { return Object[key]; } set { Object[key] = value; } }
        ICollection IDictionary.Keys { get { return Object.Keys; } }
        ICollection IDictionary.Values { get { return Object.Values; } }
        bool IDictionary.IsFixedSize { get { return false; } }
        bool IDictionary.IsReadOnly { get { return false; } }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }
        void IDictionary.Add(object key, object value) { Object.Add(key, value); }
        void IDictionary.Clear() { Object.Clear(); }
        bool IDictionary.Contains(object key) { return Object.Contains(key); }
        void IDictionary.Remove(object key) { Object.Remove(key); }
        IDictionaryEnumerator IDictionary.GetEnumerator() { return Object.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _list != null ? _list.GetEnumerator() : Object.GetEnumerator(); }
        void ICollection.CopyTo(Array array, int index) { Object.CopyTo(array, index); }
    }

    public static class JsonMapper
    {
        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static void ToJson(object obj, JsonWriter writer)
        {
            writer.Write(ToJson(obj));
        }

        public static JsonData ToObject(string json)
        {
            return JsonData.From(json);
        }

        public static T ToObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
