using UnityEngine;
using System.Collections.Generic;

// 카테고리 버튼 목록 (상점, 트레이드의 위 메뉴): 버튼 하나가 CategoryData 하나를 보여 준다 (CategoryButtonBase)
public class CategoryButtonPanel : UnityBehaviour
{
	public class CategoryData
	{
		public string CategoryKey { get; private set; }			// 카테고리 이름 (선택, 부모 찾기)
		public string StringsKey { get; private set; }			// 버튼에 쓰는 글
		public string SpriteName { get; private set; }			// 아이콘, 없으면 글만
		public int SetdeckSlotIndex { get; private set; }		// 세트덱 버튼이면 덱 번호 (0 ~ 2), 아니면 -1
		public string SelectCategoryKey { get; private set; }	// 고르면 대신 선택되는 하위 카테고리, 없으면 빈 글

		public CategoryData(string categoryKey, string stringsKey, string spriteName = null, int setdeckSlotIndex = -1, string selectCategoryKey = "")
		{
			CategoryKey = categoryKey;
			StringsKey = stringsKey;
			SpriteName = spriteName;
			SetdeckSlotIndex = setdeckSlotIndex;
			SelectCategoryKey = selectCategoryKey;
		}

		// 같은 글과 아이콘으로 다른 자리에 (트레이드의 하위 카테고리)
		public CategoryData Copy(string categoryKey, string selectCategoryKey)
		{
			return new CategoryData(categoryKey, StringsKey, SpriteName, SetdeckSlotIndex, selectCategoryKey);
		}
	}

	public UIGrid buttonGrid_;

	private Dictionary<string, string> _parentKeyMap = new Dictionary<string, string>();
	private List<CategoryData> _categoryList = new List<CategoryData>();
	private string _selectCategory = string.Empty;
	private UIEventListener.VoidDelegate _delCategoryChange;
	private IClearUI _iClearUI;

	public void Init()
	{
		_parentKeyMap.Clear();
		_categoryList.Clear();
		_selectCategory = string.Empty;
	}

	public void SetDelegate_CategoryChange(UIEventListener.VoidDelegate pDelegate)
	{
		_delCategoryChange = pDelegate;
	}

	public void SetInterface_IClearUI(IClearUI pClearUI)
	{
		_iClearUI = pClearUI;
	}

	public void AddCategoryData(string parentKey, string categoryKey, string stringsKey, string spriteName = null, int setdeckSlotIndex = -1, string selectCategoryKey = "")
	{
		_parentKeyMap[categoryKey] = parentKey;
		_categoryList.Add(new CategoryData(categoryKey, stringsKey, spriteName, setdeckSlotIndex, selectCategoryKey));
	}

	public void AddCategoryData(string parentKey, CategoryData categoryData)
	{
		_parentKeyMap[categoryData.CategoryKey] = parentKey;
		_categoryList.Add(categoryData);
	}

	public string GetSelectCategory()
	{
		return _selectCategory;
	}

	/// <summary>
	/// 카테고리 선택 (하위 카테고리가 정해져 있으면 그것을). 바뀌면 true 이고 변경 delegate 를 부른다.
	/// </summary>
	public bool SetSelectCategory(string categoryKey)
	{
		CategoryData data = _categoryList.Find(c => c.CategoryKey == categoryKey);
		if (data == null)
			return false;

		if (!string.IsNullOrEmpty(data.SelectCategoryKey))
			return SetSelectCategory(data.SelectCategoryKey);

		if (_selectCategory.Equals(categoryKey))
			return false;

		_selectCategory = categoryKey;

		if (_delCategoryChange != null)
			_delCategoryChange(gameObject);

		return true;
	}

	/// <summary>
	/// 카테고리 버튼 목록을 연다: 맨 위 카테고리들과 선택한 카테고리 및 그 위 카테고리들의 형제들.
	/// </summary>
	public void OpenPopup()
	{
		CategoryOffList();

		// 선택한 카테고리와 그 위 카테고리들의 형제 (트레이드: 판매 -> 등록 / 판매중)
		HashSet<string> openParents = new HashSet<string>();
		string selectParent;
		for (string key = _selectCategory; _parentKeyMap.TryGetValue(key, out selectParent) && selectParent.Length != 0 && openParents.Add(selectParent); key = selectParent) { }

		foreach (CategoryData data in _categoryList)
		{
			string parentKey = _parentKeyMap[data.CategoryKey];
			if (parentKey.Length != 0 && !openParents.Contains(parentKey))
				continue;

			GameObject button = new GameObject(data.CategoryKey);
			button.transform.parent = buttonGrid_.transform;
			GameObject label = new GameObject("Label");
			label.transform.parent = button.transform;
			label.AddComponent<UILabel>().text = data.StringsKey;
			UIEventListener.Get(button).onClick = OnClick_Category;
		}

		buttonGrid_.Reposition();
		buttonGrid_.gameObject.SetActive(true);
	}

	public void CategoryOffList()
	{
		for (int i = buttonGrid_.transform.childCount - 1; i >= 0; i--)
			Destroy(buttonGrid_.transform.GetChild(i).gameObject);

		buttonGrid_.gameObject.SetActive(false);
	}

	// 패널(현재 카테고리 버튼)을 누르면 목록을 다시 연다
	void OnClick()
	{
		OpenPopup();
	}

	public void OnBackEvent()
	{
		CategoryOffList();
	}

	private void OnClick_Category(GameObject go)
	{
		if (_iClearUI != null)
			_iClearUI.ClearSelectUI();

		SetSelectCategory(go.name);
		OpenPopup();
	}
}
