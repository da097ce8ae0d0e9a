/*
 * Stores the push, sound and vibration settings as Base64-encoded JSON through JsonFile. Load
 * reads the account's file, then turns every sound off when the device ringer is not in normal
 * mode. Save writes both the account file and a shared file.
 */
using UnityEngine;

public class GameOptions : JsonObject
{
	public bool allowPush = false;

	public SoundOption sound = new SoundOption();
	public class SoundOption
	{
		public bool bgm    = true;
		public bool fx     = true;
		public bool button = true;
	}

	public bool vibrate = true;
	
	public GameOptions()
	{
	}
	
	public static GameOptions Load()
	{
		GameOptions options = JsonFile.Read<GameOptions>( GetFileName() );

		UpdateSound( ref options.sound );

		return options;
	}
	
	public void Copy( GameOptions rh )
	{
		sound.bgm    = rh.sound.bgm;
		sound.fx     = rh.sound.fx;
		sound.button = rh.sound.button;
		vibrate      = rh.vibrate;
		allowPush    = rh.allowPush;
	}

	static void UpdateSound( ref SoundOption sound )
	{
		// 무음 모드일때 소리 off.
		if( Singleton<AppManager>.Instance.RingerMode != eRingerMode.NORMAL )
		{
			sound.bgm    = false;
			sound.button = false;
			sound.fx     = false;
		}
	}
	
	public void Save()
	{
		JsonFile.Write( this, GetFileName(), null, JsonFile.EncodeType.B64 );

		// 계정과 상관없는 공통된 파일에도 저장.
		// 로그인 하지 않아도 최근 설정을 바로 쓸 수 있도록 하기 위해.
		JsonFile.Write( this, "options-last-tw", null, JsonFile.EncodeType.B64 );
	}
	
    static string GetFileName()
	{
		string filekey = "options-last-tw";

		// An empty UserKey keeps the shared name. Otherwise only the first 12 characters of the
		// key go into the name, so two keys with the same first 12 characters use one file.
		if( UnitySingleton<Session>.Instance.UserKey != string.Empty )
		{
			string userKey = UnitySingleton<Session>.Instance.UserKey;

			if( userKey.Length > 12 )
			{
				userKey = userKey.Substring( 0, 12 );
			}

			filekey = string.Format( "options-tw-{0}", userKey );
		}
       
	    return filekey;
	}
}
