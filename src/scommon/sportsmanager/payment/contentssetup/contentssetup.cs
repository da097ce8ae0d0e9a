public class ContentsSetup : JsonObject
{
	public class Table
	{
		public long date;                       // 테이블 업데이트 기준 날짜
		public string file;                       // 테이블 압축 파일 경로 
	}

	public class Banner
	{
		public string url;                      // 배너 클릭시 이동할 경로
		public string image;                    // 배너 이미지 주소
	}

	/// <summary>
	/// Fields keep their C# defaults until assigned: null for table and banners, 0 for eliteSeason.
	/// </summary>
	public Table table;
	public Banner[] banners;
	public int eliteSeason;
}
