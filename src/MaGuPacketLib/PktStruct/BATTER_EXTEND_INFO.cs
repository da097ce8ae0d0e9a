/*
 * Holds a batter card's training count and three training percentages, two conditions, the recruit
 * type, and the veteran-source and recycle flags.
 */
using MaGuPacketLib.Enum;

namespace MaGuPacketLib.PktStruct
{
    public struct BATTER_EXTEND_INFO
    {
        public byte m_training_count;
        public byte m_training1_Percent;
        public byte m_training2_Percent;
        public byte m_training3_Percent;

        /// <summary>
        /// Each condition pairs a bool type field with a byte value that can range from 0 to 255.
        /// </summary>
        public bool m_condition1_Type;
        public byte m_condition1_Value;
        public bool m_condition2_Type;
        public byte m_condition2_Value;

        public eRecruitType m_recruitType;

        public bool isVeteranSource;
        public bool m_isRecycle;
    };
}
