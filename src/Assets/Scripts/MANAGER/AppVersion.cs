using UnityEngine;

// 앱 버전 정보와 레퍼런스로 사용할 수 있는 클래스 입니다.
// 만든 사연: TW, KR, Release, Debug 구분 없이 공유시키기 위해 작성해 본다.

public class AppVersion : JsonObject {

    public int      code                = 0;            // 정수값이 사용되는 참조는 모두 이곳에서 관리, 버전값이 바뀌면 자동으로 참조
    public string   name                = "0.0.0";      // 문자열로 된 값은 사람이 보는 용으로 사용한다. ex> 1.0 1.1.10 이런 것들.
    public string   setup               = string.Empty;
	
	/// <summary>
	/// setup is a format pattern: AppManager.ReadAppVersion fills {0} with Application.dataPath,
	/// {1} with code and {2} with name. Android and other non-iOS platforms use a TW folder when
	/// IsTaiwan.
	/// </summary>
	public AppVersion() {
	    switch (Application.platform) {
	    case RuntimePlatform.Android:
	        if (AppManager.IsTaiwan) {
	        setup = "jar:file://{0}!/assets/TW/app.json";    // NEVER MODIFY THIS
	        } else {
	        setup = "jar:file://{0}!/assets/app.json";   // NEVER MODIFY THIS
	        }
	        break;
	    case RuntimePlatform.IPhonePlayer:
	        setup = "file://{0}/Raw/app.json";
	        break;
	    default:
	        if (AppManager.IsTaiwan) {
	        setup = "file://{0}/StreamingAssets/TW/app.json"; // NEVER MODIFY THIS    
	        } else {
	        setup = "file://{0}/StreamingAssets/app.json";    // NEVER MODIFY THIS
	        }
	        break;
	    } 
	}
}
