namespace MaGuPacketLib.PktStruct
{
    public struct PITCHER_CAREERINFO<T>
    {
        /// <summary>
        /// Only raw counts are stored here; any rate must be computed from them.
        /// </summary>
        public T IP;    // 투구 이닝
        public T APP;   // 등판수
        public T W;     // 승리
        public T L;     // 패배
        public T HLD;   // 홀드
        public T SV;    // 세이브
        public T ER;    // 자책
        public T TBF;   // 상대한 타석
        public T BB;    // 포볼
        public T HBP;   // 몸에 맞는 볼
        public T H1B;   // 1루타
        public T H2B;   // 2루타
        public T H3B;   // 3루타
        public T HR;    // 홈런
        public T K;     // 삼진
    };
}
