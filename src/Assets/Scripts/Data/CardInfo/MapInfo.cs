/// <summary>
/// 야구장 정보
/// </summary>
public class MapInfo : TableElement
{
	public static readonly int DERBY_USE_FOR_MOBILE = 2;

	public int index;							// 상점 모델의 account_index
	public string name = string.Empty;			// 야구장 명
	public string minimapfileName = string.Empty;			// 미니맵 파일명
	public bool enableRenderTimeBoard;			// 상단 시계 표시 여부
	/// <summary>
	/// Each coordinate of these two Vector3 values is a separate table column: x, y and z in turn.
	/// Because Vector3 is a struct, the copy constructor and Clear replace whole values.
	/// </summary>
	public UnityEngine.Vector3 timeBoardCoord = UnityEngine.Vector3.zero;			// 상단 시계 좌표
	public UnityEngine.Vector3 scoreBoardCoord = UnityEngine.Vector3.zero;			// 스코어보드 좌표
	public int fenceCount;						// 외야 펜스의 개수
	/// <summary>
	/// Capacity and the three fence distances are kept as strings, so they are read and copied as
	/// text with no numeric parsing in this class.
	/// </summary>
	public string accommodated = string.Empty;	// 수용인원
	public string leftDistance = string.Empty;	// 좌측 펜스 거리
	public string centerDistacence = string.Empty;	// 중앙 펜스 거리
	public string rightDistance = string.Empty;	// 우측 펜스 거리
	public string comment = string.Empty;		// 구장 설명
	public int derbyUse;						// 더비 모드 사용여부
	public int derbyFee;						// 더비 이용료
	public string stadiumLogo = string.Empty;			// 등급 (A B C ...)
	public int league;			// 리그 (마이너 / 메이저)
	public string stadiumLogoRank = string.Empty;			// 구장 구분 색
	public int stadiumLogoX = 0;			// 구장 구분 좌표
	public int stadiumLogoY = 0;			// 구장 구분 좌표
	/// <summary>
	/// Present in the row only outside the Taiwan build. In Taiwan it stays at the 0 set by Clear.
	/// </summary>
	public int parkFactor;			// 구장 팩터

	public MapInfo()
	{
		Clear();
	}

	/// <summary>
	/// Field-by-field copy. The Vector3 fields are copied by value, so moving a copy's board
	/// coordinates leaves the source unchanged.
	/// </summary>
	public MapInfo(MapInfo rvalue)
	{
		index = rvalue.index;
		name = rvalue.name;
		minimapfileName = rvalue.minimapfileName;
		enableRenderTimeBoard = rvalue.enableRenderTimeBoard;
		timeBoardCoord = rvalue.timeBoardCoord;
		scoreBoardCoord = rvalue.scoreBoardCoord;
		fenceCount = rvalue.fenceCount;
		accommodated = rvalue.accommodated;
		leftDistance = rvalue.leftDistance;
		centerDistacence = rvalue.centerDistacence;
		rightDistance = rvalue.rightDistance;
		comment = rvalue.comment;
		derbyUse = rvalue.derbyUse;
		derbyFee = rvalue.derbyFee;
		stadiumLogo = rvalue.stadiumLogo;
		league = rvalue.league;
		stadiumLogoRank = rvalue.stadiumLogoRank;
		stadiumLogoX = rvalue.stadiumLogoX;
		stadiumLogoY = rvalue.stadiumLogoY;
		parkFactor = rvalue.parkFactor;
	}

	/// <summary>
	/// Restores every field to the same defaults as the initializers: zeros, empty strings, false
	/// and Vector3.zero.
	/// </summary>
	public void Clear()
	{
		index = 0;
		name = string.Empty;
		minimapfileName = string.Empty;
		enableRenderTimeBoard = false;
		timeBoardCoord = UnityEngine.Vector3.zero;
		scoreBoardCoord = UnityEngine.Vector3.zero;
		fenceCount = 0;
		accommodated = string.Empty;
		leftDistance = string.Empty;
		centerDistacence = string.Empty;
		rightDistance = string.Empty;
		comment = string.Empty;
		derbyUse = 0;
		derbyFee = 0;
		stadiumLogo = string.Empty;
		league = 0;
		stadiumLogoRank = string.Empty;
		stadiumLogoX = 0;
		stadiumLogoY = 0;
		parkFactor = 0;
	}

	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref index);
		helper.Bind(ref index);
		helper.Bind(ref name);
		helper.Bind(ref minimapfileName);
		helper.Bind(ref enableRenderTimeBoard);
		// The false second argument appears on all six coordinate floats here and in
		// Deserialize(TableElementSerializer), and nowhere else in this class.
		helper.Bind(ref timeBoardCoord.x, false);
		helper.Bind(ref timeBoardCoord.y, false);
		helper.Bind(ref timeBoardCoord.z, false);

		helper.Bind(ref scoreBoardCoord.x, false);
		helper.Bind(ref scoreBoardCoord.y, false);
		helper.Bind(ref scoreBoardCoord.z, false);

		helper.Bind(ref fenceCount);
		helper.Bind(ref accommodated);
		helper.Bind(ref leftDistance);
		helper.Bind(ref centerDistacence);
		helper.Bind(ref rightDistance);
		helper.Bind(ref comment);
		helper.Bind(ref derbyUse);
		helper.Bind(ref derbyFee);

		helper.Bind(ref stadiumLogo);
		helper.Bind(ref league);
		helper.Bind(ref stadiumLogoRank);
		helper.Bind(ref stadiumLogoX);
		helper.Bind(ref stadiumLogoY);

		// 대만 버전에는 hit at 값이 없다
		if (!AppManager.IsTaiwan)
		{
			helper.Bind(ref parkFactor);
		}
    }

	/// <summary>
	/// Reads by position: 24 entries outside Taiwan, or 23 in the Taiwan build, where parkFactor is
	/// skipped. For example, args[4] through args[6] are the time board x, y and z, and args[18] is
	/// stadiumLogo. Fewer entries than that makes the indexer throw.
	/// </summary>
	public override void Deserialize(params string[] args)
	{
		int cnt = 0;

		TrySetValue(args[cnt++], out index, string.Empty);
		TrySetValue(args[cnt++], out name, string.Empty);
		TrySetValue(args[cnt++], out minimapfileName, string.Empty);
		TrySetValue(args[cnt++], out enableRenderTimeBoard, string.Empty);
		TrySetValue(args[cnt++], out timeBoardCoord.x, string.Empty);
		TrySetValue(args[cnt++], out timeBoardCoord.y, string.Empty);
		TrySetValue(args[cnt++], out timeBoardCoord.z, string.Empty);
		TrySetValue(args[cnt++], out scoreBoardCoord.x, string.Empty);
		TrySetValue(args[cnt++], out scoreBoardCoord.y, string.Empty);
		TrySetValue(args[cnt++], out scoreBoardCoord.z, string.Empty);
		TrySetValue(args[cnt++], out fenceCount, string.Empty);
		TrySetValue(args[cnt++], out accommodated, string.Empty);
		TrySetValue(args[cnt++], out leftDistance, string.Empty);
		TrySetValue(args[cnt++], out centerDistacence, string.Empty);
		TrySetValue(args[cnt++], out rightDistance, string.Empty);
		TrySetValue(args[cnt++], out comment, string.Empty);
		TrySetValue(args[cnt++], out derbyUse, string.Empty);
		TrySetValue(args[cnt++], out derbyFee, string.Empty);

		TrySetValue(args[cnt++], out stadiumLogo, string.Empty);
		TrySetValue(args[cnt++], out league, string.Empty);
		TrySetValue(args[cnt++], out stadiumLogoRank, string.Empty);
		TrySetValue(args[cnt++], out stadiumLogoX, string.Empty);
		TrySetValue(args[cnt++], out stadiumLogoY, string.Empty);
		// 대만 버전에는 hit at 값이 없다
		if (!AppManager.IsTaiwan)
		{
			TrySetValue(args[cnt++], out parkFactor, string.Empty);
		}
	}

	/// <summary>
	/// Mirrors Serialize call for call, so a row written there reads back into the same fields.
	/// </summary>
	public override void Deserialize(TableElementSerializer helper)
	{
		helper.Bind(ref index);
		helper.Bind(ref index);
		helper.Bind(ref name);
		helper.Bind(ref minimapfileName);
		helper.Bind(ref enableRenderTimeBoard);
		helper.Bind(ref timeBoardCoord.x, false);
		helper.Bind(ref timeBoardCoord.y, false);
		helper.Bind(ref timeBoardCoord.z, false);

		helper.Bind(ref scoreBoardCoord.x, false);
		helper.Bind(ref scoreBoardCoord.y, false);
		helper.Bind(ref scoreBoardCoord.z, false);

		helper.Bind(ref fenceCount);
		helper.Bind(ref accommodated);
		helper.Bind(ref leftDistance);
		helper.Bind(ref centerDistacence);
		helper.Bind(ref rightDistance);
		helper.Bind(ref comment);
		helper.Bind(ref derbyUse);
		helper.Bind(ref derbyFee);

		helper.Bind(ref stadiumLogo);
		helper.Bind(ref league);
		helper.Bind(ref stadiumLogoRank);
		helper.Bind(ref stadiumLogoX);
		helper.Bind(ref stadiumLogoY);

		// 대만 버전에는 hit at 값이 없다
		if (!AppManager.IsTaiwan)
		{
			helper.Bind(ref parkFactor);
		}
	}
}
