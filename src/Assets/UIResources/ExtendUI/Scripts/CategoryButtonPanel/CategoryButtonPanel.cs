using UnityEngine;

// 카테고리 버튼 목록 (상점, 트레이드의 위 메뉴): 버튼 하나가 CategoryData 하나를 보여 준다 (CategoryButtonBase)
public class CategoryButtonPanel : UnityBehaviour
{
	public class CategoryData
	{
		public string CategoryKey { get; private set; }			// 카테고리 이름 (선택, 부모 찾기)
		public string StringsKey { get; private set; }			// 버튼에 쓰는 글
		public string SpriteName { get; private set; }			// 아이콘, 없으면 글만
		public int SetdeckSlotIndex { get; private set; }		// 세트덱 버튼이면 덱 번호 (0 ~ 2), 아니면 -1

		public CategoryData(string categoryKey, string stringsKey, string spriteName = null, int setdeckSlotIndex = -1)
		{
			CategoryKey = categoryKey;
			StringsKey = stringsKey;
			SpriteName = spriteName;
			SetdeckSlotIndex = setdeckSlotIndex;
		}
	}
}
