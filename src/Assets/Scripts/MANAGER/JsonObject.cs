// JSON 으로 읽고 쓰는 설정/데이터의 바탕
public class JsonObject {

	// 깨진 글이면 null
	public static T Parse<T>(string text) where T : JsonObject {
		if (string.IsNullOrEmpty(text)) {
			return null;
		}
		try {
			return LitJson.JsonMapper.ToObject<T>(text);
		} catch (System.Exception) {
			return null;
		}
	}
}
