namespace MaGuPacketLib.PktStruct
{
    /// <summary>
    /// T sets the counter width: ushort for season totals and uint for career totals, as used in
    /// the shown code.
    /// </summary>
    public struct BATTER_CAREERINFO<T>
    {
        public T AB;     // 타수
        public T BB;     // 포볼
        public T HBP;        // 몸에 맞는 볼
        public T SF;     // 희생 플라이
        public T H1B;        // 1루타
        public T H2B;        // 2루타
        public T H3B;        // 3루타
        public T HR;     // 홈런
        public T SO;     // 삼진
        public T RBI;        // 타점
        public T SB;     // 도루 성공
        /// <summary>
        /// The success rate is SB / SBA, e.g. 3 / 4 = 0.75; an SBA of 0 must be guarded.
        /// </summary>
        public T SBA;        // 도루 시도
        public T E;      // 실책
        public T R;      // 득점
        public T SAB;        // Sacrifice at bats:기회
        public T SH;     // Sacrifice Hit:희생 타격
        public T SBS;        // Stolen Bases Success:도루 성공
        public T SBF;        // Stolen Bases Failure:도루 실패
    };
}
