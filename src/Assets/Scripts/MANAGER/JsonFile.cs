/*
 * Stores JsonObject subclasses as files, either as plain JSON or as base64 of the JSON, and reads
 * both forms back.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

// JsonObject 를 파일로: 폴더가 null 이면 persistentDataPath
public static class JsonFile {

	public enum EncodeType {
		NONE,
		B64,
	}

	static string PathOf(string name, string folder) {
		return Path.Combine(folder ?? Application.persistentDataPath, name);
	}

	// 파일이 없으면 새 객체
	public static T Read<T>(string name, string folder = null) where T : JsonObject, new() {
		string path = PathOf(name, folder);
		if (!File.Exists(path)) {
			return new T();
		}

		string text = File.ReadAllText(path).Trim();
		// Plain JSON for an object starts with '{', which is never a base64 character, so any
		// other start is decoded as base64 written by Write with B64.
		if (!text.StartsWith("{")) {
			text = Encoding.UTF8.GetString(Convert.FromBase64String(text));
		}
		// A null folder on both read and write resolves to the same persistentDataPath file.
		return LitJson.JsonMapper.ToObject<T>(text);
	}

	public static void Write(JsonObject obj, string name, string folder, EncodeType encode) {
		string text = LitJson.JsonMapper.ToJson(obj);
		if (encode == EncodeType.B64) {
			text = Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
		}
		File.WriteAllText(PathOf(name, folder), text);
	}
}
