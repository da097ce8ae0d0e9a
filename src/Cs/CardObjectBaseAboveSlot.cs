/*
 * Builds a card display sized to fit inside a slot background sprite. Awake first creates the card
 * once as a child, scaled uniformly to fit the slot, then copies the parent's layer onto the whole
 * hierarchy so the new card is included. The slot index, card index and overlay calls all pass
 * through to that created CardObjectBase, so they rely on the card having been made first.
 */
using UnityEngine;

/// <summary>
/// slotの上に表示するためのCardObject
/// </summary>
public class CardObjectBaseAboveSlot : MonoBehaviour {
	private const float CARD_SLOT_RATIO = 0.95f;	// スロットに対するカードのサイズ比
	/// <summary>
	/// Must be assigned before Awake, since its width and height set the card's scale.
	/// </summary>
	public UISprite slotBG_ = null;
	CardObjectBase _cardObjectBase = null;
	public int SlotIndex {
		get { return _cardObjectBase.SlotIndex; }
		set {_cardObjectBase.SlotIndex = value; }
	}
	public int CardIndex {
		get { return _cardObjectBase.CardIndex; }
		set {_cardObjectBase.CardIndex = value; }
	}

	public CardObjectBase CardObjectBase {
		get { return _cardObjectBase; }
	}
	
	public void Awake()
	{
		MakeCardObjectBase();
		InitLayer();
	}
	
	/// <summary>
	/// CardObjectBase作成
	/// </summary>
	public void MakeCardObjectBase()
	{
		// Repeat calls do nothing, so only one card child is ever created.
		if (_cardObjectBase != null) return;
		
		//prefab取得
		GameObject prefab = ResourceLoader.Load<GameObject>("Prefab/CommonUI/CardBase");
		GameObject go = null;
		UISprite cardFrameSp = null;
		
		//オリジナルサイズ
		float bgWidth = slotBG_.width;
		float bgHeight = slotBG_.height;
		float originWidth = 0.0f;
		float originHeight = 0.0f;
		
		//縮小倍率
		float baseScaleX = 0.0f;
		float baseScaleY = 0.0f;
		float baseScale = 0.0f;
		
		//縮小後frame座標
		float fitFramePosX = 0.0f;
		float fitFramePosY = 0.0f;
		
		Vector3 originScale = Vector3.zero;
		Vector3 originPos = Vector3.zero;
		
		//インスタンス
		go = Instantiate(prefab) as GameObject;
		go.transform.parent = transform;
		_cardObjectBase = go.GetComponent<CardObjectBase>();
		
		//frame「要素抜きの外枠」
		cardFrameSp = go.transform.FindChild("CardFrame").FindChild("CardFrame_App").GetComponent<UISprite>();
		
		originWidth = cardFrameSp.width;
		originHeight = cardFrameSp.height;
		
		//縮小
		baseScaleX = bgWidth / originWidth;
		baseScaleY = bgHeight / originHeight;
		// Taking the smaller ratio keeps the aspect ratio; e.g. slot 100x150 and frame 200x200
		// give 0.5 and 0.75, so 0.5, then 0.475 after the ratio.
		baseScale = Mathf.Min(baseScaleX, baseScaleY);
		baseScale *= CARD_SLOT_RATIO;
		
		//縮小後の外枠座標
		fitFramePosX = Mathf.Abs(cardFrameSp.transform.localPosition.x);
		fitFramePosY = Mathf.Abs(cardFrameSp.transform.localPosition.y);

		originScale = new Vector3(baseScale, baseScale, 1.0f);
		// Shifts the card right and down by the frame's scaled offset from the prefab root,
		// ignoring the signs of that offset.
		originPos = new Vector3(fitFramePosX * baseScale, -fitFramePosY * baseScale, 0.0f);
		
		go.transform.localPosition = originPos;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = originScale;
	}
	
	/// <summary>
	/// layer設定
	/// </summary>
	public void InitLayer()
	{
		//cardobjectBaseのlayer
		GameObjectUtil.SetLayerRecursively(gameObject, transform.parent.gameObject.layer);
	}
	
	/// <summary>
	/// 滑らせイメージをセットする
	/// </summary>
	/// <param name="type">イメージタイプ</param>
	public void SetOverlayImage(CardObjectUtil.eOverlayImage type)
	{
		// Relies on the card having been created by MakeCardObjectBase.
		_cardObjectBase.SetOverlayImage(type);
	}
}
