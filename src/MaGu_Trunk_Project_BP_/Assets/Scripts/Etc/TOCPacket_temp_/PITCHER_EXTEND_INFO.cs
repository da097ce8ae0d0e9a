using MaGuPacketLib.Enum;
namespace MaGuPacketLib.PktStruct
{
	public struct PITCHER_EXTEND_INFO// 투수 카드의 추가 정보
	{
		public byte m_recruitPercent;// 보강 가능 %
		public byte m_recruitCount;// 보강가능 회수
		public byte m_trainingCount;//추가 가능한 훈련 성공 회수
		
		public byte m_training1_Percent;// 모집단에서 특별훈련1이 걸릴 %
		public byte m_training2_Percent;// 모집단에서 특별훈련2이 걸릴 %
		public byte m_training3_Percent;// 모집단에서 특별훈련3이 걸릴 %
		
		/// <summary>
		/// Type and Value are read together: flipping Type reinterprets the same Value byte as a
		/// level or as a kind.
		/// </summary>
		public bool m_condition1_Type;// 제한 조건타입 true:Level , false:Kind
		public byte m_condition1_Value;// 제한 조건값 (체이용시 eCardGrade 체, 종류));true_플레이어레벨)
		public bool m_condition2_Type;// 제한 조건2타입 true:Level , false:Kind
		public byte m_condition2_Value;// 제한 조건2값 (체이용시 eCardGrade 체, 종류));true_플레이어레벨)
		
		public eRecruitType m_recruitType;// //보강 타입_0등장,1추가보강
		public bool isVeteranSource;
		public bool m_isRecycle;
	} // struct PITCHER_EXTEND_INFO
} // namespace MaGuPacketLib.PktStruct
