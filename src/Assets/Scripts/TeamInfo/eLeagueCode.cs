// 용병, FA 로 영입한 선수 카드의 leagueCode: 어느 리그로 갔는지 (eCardLeague 다음 번호)
public enum eLeagueCode
{
	KBB_NAMU = 7,		// → KBO
	MLB_NAMU = 8,		// → MLB
	USA_BBB = 9,		// → KBO
}
