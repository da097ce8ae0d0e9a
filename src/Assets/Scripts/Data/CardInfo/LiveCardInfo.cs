/// <summary>
/// 라이브 카드 정보 (인덱스는 고급/선수 카드와 공유)
/// </summary>
public class LiveCardInfo : TableElement
{
	/// <summary>
	/// Fixed number of monthly history slots. Changing it changes the column count in all three
	/// (de)serialization paths.
	/// </summary>
	public const int HISTORY_COUNT = 7;	// 일정상 7개월간 선수가 없다. 데이터가 7개월 전 데이터로 대체

	public int index;					// 인덱스 (테이블 열 번호)

	public int sindex;					// 기반 선수 인덱스 (매칭되는 선수 테이블 열 번호)
	public string name;					// 이름 (라이브 선수명)
	public int position;				// 포지션 (주포지션 index라 고급이나 선수 카드의 positionIndex에서 버림)

	public int mvp;						// MVP 스코어
	/// <summary>
	/// Allocated once. Clear zeroes it in place rather than replacing the array.
	/// </summary>
	public int[] history = new int[HISTORY_COUNT];

	public LiveCardInfo()
	{
		Clear();
	}

	public void Clear()
	{
		index = 0;

		sindex = 0;
		name = string.Empty;
		position = 0;

		mvp = 0;

		for (int cnt = 0; cnt < history.Length; ++cnt)
		{
			history[cnt] = 0;
		}
	}

	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref index);

		helper.Bind(ref sindex);
		helper.Bind(ref name);
		helper.Bind(ref position);

		helper.Bind(ref mvp);

		for (int cnt = 0; cnt < history.Length; ++cnt)
		{
			helper.Bind(ref history[cnt]);
		}
	}

	/// <summary>
	/// Expects 5 + HISTORY_COUNT columns, which is 12 with the current constant.
	/// </summary>
	public override void Deserialize(params string[] args)
	{
		int cnt = 0;

		TrySetValue(args[cnt++], out index, string.Empty);

		TrySetValue(args[cnt++], out sindex, string.Empty);
		TrySetValue(args[cnt++], out name, string.Empty);
		TrySetValue(args[cnt++], out position, string.Empty);

		TrySetValue(args[cnt++], out mvp, string.Empty);

		// cnt keeps advancing from the header columns, so history values come right after mvp.
		for (int history_cnt = 0; history_cnt < history.Length; ++history_cnt)
		{
			TrySetValue(args[cnt++], out history[history_cnt], string.Empty);
		}
	}

	public override void Deserialize(TableElementSerializer helper)
	{
		helper.Bind(ref index);

		helper.Bind(ref sindex);
		helper.Bind(ref name);
		helper.Bind(ref position);

		helper.Bind(ref mvp);

		for (int cnt = 0; cnt < history.Length; ++cnt)
		{
			helper.Bind(ref history[cnt]);
		}
    }
}
