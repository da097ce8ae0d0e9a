namespace MaGuPacketLib.PktStruct
{
    /// <summary>
    /// Batting and pitching counters sit together in one struct, with games and wins first.
    /// </summary>
    public struct COACH_CAREERINFO<T>
    {
        public T GAMES;
        public T W;

        public T Batter_AB;     // 타수
        public T Batter_BB;     // 포볼
        public T Batter_HBP;    // 몸에 맞는 볼
        public T Batter_SF;     // 희생 플라이
        public T Batter_H1B;    // 1루타
        public T Batter_H2B;    // 2루타
        public T Batter_H3B;    // 3루타
        public T Batter_HR;     // 홈런
        public T Batter_SO;     // 삼진
        public T Batter_RBI;    // 타점
        public T Batter_SB;     // 도루 성공
        public T Batter_SBA;    // 도루 시도
        public T Batter_E;      // 실책

        /// <summary>
        /// With the ushort and uint T used in the shown code, Pitcher_IP holds whole numbers only.
        /// </summary>
        public T Pitcher_IP;    // 투구 이닝
        public T Pitcher_SV;    // 세이브
        public T Pitcher_ER;    // 자책
        public T Pitcher_TBF;   // 상대한 타석
        public T Pitcher_BB;    // 포볼
        public T Pitcher_HBP;   // 몸에 맞는 볼
        public T Pitcher_H1B;   // 1루타
        public T Pitcher_H2B;   // 2루타
        public T Pitcher_H3B;   // 3루타
        public T Pitcher_HR;    // 홈런
    };
}
