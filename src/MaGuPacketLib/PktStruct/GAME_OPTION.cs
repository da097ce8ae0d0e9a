namespace MaGuPacketLib.PktStruct
{
    public struct GAME_OPTION
    {
        /// <summary>
        /// Every flag is false by default: nothing is rejected and nothing is automatic.
        /// </summary>
        public bool rejectWhisper;    // 귓속말
        public bool rejectFriend;     // 친구
        public bool rejectInvite;     // 초대
        public bool rejectGuild;      // 길드
        public bool autoFielding;     // 자동 수비
        public bool autoPitching;     // 자동 투구
        public bool rejectRecord;     // 기록검색
        public bool autoRunning;      // 자동주루 여부
    }
}
