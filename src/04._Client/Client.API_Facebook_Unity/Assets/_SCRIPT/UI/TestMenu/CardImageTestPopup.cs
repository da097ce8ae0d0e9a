/*
 * Lets a tester search the card tables and list the matching cards. OnOpenedPopup fills _teamList
 * and hooks the list view's count and row callbacks to _cardList. A team picked from a wheel dial
 * goes into teamName_, and the text box holds a year, a card index or a name fragment.
 * OnButtonSearchStart clears _cardList, lets SearchPlayer and then SearchItem append the matching
 * table keys, and resets the list view, which then reads the count and sets each row's CardIndex
 * from the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardImageTestPopup : UnityBehaviour, IBackEventListener, IPopupWindow
{
	public UIListView listView_;
    private WheelDialPopup _wheelDialPopup;
    public UILabel teamName_;
    public UILabel textBoxLabel_;
	

	/// <summary>
	/// Entries shown in the team wheel dial; index 0 is TEAMNAME_NONE, so the dial's output index
	/// maps straight into this list.
	/// </summary>
	private List<string> _teamList = new List<string>();
	/// <summary>
	/// Table keys of every matching card, with player, staff and cheer cards first and item-type
	/// cards after them; list view rows are indexes into it.
	/// </summary>
	private List<int> _cardList = new List<int>();

	/// <summary>
	/// Marker text meaning no team filter; it is both the initial label text and the first dial
	/// entry.
	/// </summary>
	private string TEAMNAME_NONE = "NONE";


	// -------------------------------------------------------------------------
	// IPopupWindow

	public void OnOpenedPopup( GameObject popup )
	{
		// Registering here pairs with UnRegister in OnClosedPopup, so back presses reach this
		// popup only while it is open.
		Singleton< BackEventManager >.Instance.Register( this );
		teamName_.text = TEAMNAME_NONE;
		FillTeamList();


		// The callbacks are assigned before Init so the list view can query the count and fill
		// rows as it initialises.
		listView_.scrollGapY = 0;
		listView_.OnUpdateItem = OnUpdateItem;
		listView_.OnGetItemCount = OnGetItemCount;
		listView_.Init();

		GameObjectUtil.SetLayerRecursively( gameObject, "UI_Popup" );
	}

	
	public bool OnClosedPopup()
	{
		Singleton< BackEventManager >.Instance.UnRegister( this );
		return true;
	}

	
	public void OnBackEvent()
	{
		UnitySingleton< PopupControl >.Instance.Close( this );
	}

	public int OnGetItemCount()
	{        
		return _cardList.Count;
	}

	public void OnUpdateItem( int index, GameObject go )
    {
		// The list view may pass indexes past the current results, for example after a search
		// shrinks the list; those rows are hidden instead of being read out of range.
		if(index >= _cardList.Count){
			go.SetActive(false);
			return;
		}
		go.SetActive(true);
        CardObjectBase co = go.GetComponent<CardObjectBase>();
        co.CardIndex = _cardList[index];
    }


	public void OnButtonSearchStart(){

		// Cleared first because both search methods only append.
		_cardList.Clear();

		SearchPlayer();
		SearchItem();
		listView_.Reset();

	}

	void SearchPlayer(){

		/// 팀
		string teamName  			= teamName_.text;
		int targetTeamIndex 	    = int.MaxValue;
		// An unknown team name leaves targetTeamIndex at int.MaxValue, which turns the team filter
		// off rather than matching nothing.
		if(teamName != TEAMNAME_NONE && teamName.Length > 0){
			TeamInfo team =UnitySingleton<TableManager>.Instance.GetTeamInfo(teamName);
			if(team != null){
				targetTeamIndex	= team.teamIndex;
			}

		}


		/// 년도 혹은 인덱스
		int  targetYear = int.MaxValue;
		// Both parses read the same text, so targetYear and targetIndex always end up equal;
		// TryParse overwrites the int.MaxValue start value and sets 0 on failure, and isNumber
		// decides whether the value is used.
		bool isNumber = int.TryParse(textBoxLabel_.text, out targetYear);
		int  targetIndex = int.MaxValue;
		int.TryParse(textBoxLabel_.text, out targetIndex);



		foreach(KeyValuePair<int , PlayerCardInfo> keyValue in UnitySingleton<TableManager>.Instance.PlayerCardInfoMap ){



			// 팀
			if(targetTeamIndex != int.MaxValue && keyValue.Value.basic.teamIndex !=targetTeamIndex){
				continue;
			}
			// 년도 혹은 index
			if(isNumber){
				// 년도
				if(targetYear < 3000 && keyValue.Value.basic.year != targetYear){
					continue;
				}else if(targetIndex > 3000 && keyValue.Value.basic.index != targetIndex){
					continue;
				}
			}else{
				// Text that is not a number filters by name substring; empty text matches every
				// name, since Contains("") is true.
				if(!keyValue.Value.basic.name.Contains(textBoxLabel_.text)){
					continue;
				}
			}


			_cardList.Add(keyValue.Key );

		}

		foreach(KeyValuePair<int , PlayerCardInfo> keyValue in UnitySingleton<TableManager>.Instance.StaffCardInfoMap ){


			// 팀
			if(targetTeamIndex != int.MaxValue && keyValue.Value.basic.teamIndex != (targetTeamIndex + 4000 ) ){
				continue;
			}


			// 년도 혹은 index
			if(isNumber){
				// 년도
				if(targetYear < 3000 && keyValue.Value.basic.year != targetYear ){
					continue;
				}else if(targetIndex > 3000 && keyValue.Value.basic.index != targetIndex){
					continue;
				}
			}else{
				if(!keyValue.Value.basic.name.Contains(textBoxLabel_.text)){
					continue;
				}
			}

			_cardList.Add(keyValue.Key );

		}
		foreach(KeyValuePair<int , PlayerCardInfo> keyValue in UnitySingleton<TableManager>.Instance.CheerCardInfoMap ){


			// 팀
			if(targetTeamIndex != int.MaxValue && keyValue.Value.basic.teamIndex !=(targetTeamIndex + 4000 )){
				continue;
			}

			// 년도 혹은 index
			if(isNumber){
				// 년도
				if(targetYear < 3000 && keyValue.Value.basic.year != targetYear ){
					continue;
				}else if(targetIndex > 3000 && keyValue.Value.basic.index != targetIndex){
					continue;
				}
			}else{
				if(!keyValue.Value.basic.name.Contains(textBoxLabel_.text)){
					continue;
				}
			}

			_cardList.Add(keyValue.Key );

		}

	}

	/// <summary>
	/// Item, pack and choice cards ignore the team filter: empty text adds none of them, a number
	/// must equal the card's index exactly, and any other text must occur in displayName.
	/// </summary>
	void SearchItem(){
		/// 인덱스 혹은 이름
		int  targetIndex = int.MaxValue;
		bool isNumber = int.TryParse(textBoxLabel_.text, out targetIndex);


		foreach(KeyValuePair<int , ItemCardBase> keyValue in UnitySingleton<TableManager>.Instance.ItemCardInfoMap ){

			// index 혹은 이름
			if(textBoxLabel_.text.Length == 0){
				continue;
			}else if(isNumber){
				if(keyValue.Value.index != targetIndex){
					continue;
				}
			}else{
				if(!keyValue.Value.displayName.Contains(textBoxLabel_.text)){
					continue;
				}
			}


			_cardList.Add(keyValue.Key );
		}


		foreach(KeyValuePair<int , ItemCardBase> keyValue in UnitySingleton<TableManager>.Instance.PackCardInfoMap ){

			// index 혹은 이름
			if(textBoxLabel_.text.Length == 0){
				continue;
			}else if(isNumber){
				if( keyValue.Value.index != targetIndex){
					continue;
				}
			}else{
				if(!keyValue.Value.displayName.Contains(textBoxLabel_.text)){
					continue;
				}
			}


			_cardList.Add(keyValue.Key );
		}

		foreach(KeyValuePair<int , ItemCardBase> keyValue in UnitySingleton<TableManager>.Instance.ChoiceCardInfoMap ){

			// index 혹은 이름
			if(textBoxLabel_.text.Length == 0){
				continue;
			}else if(isNumber){
				if(keyValue.Value.index != targetIndex){
					continue;
				}
			}else{
				if(!keyValue.Value.displayName.Contains(textBoxLabel_.text)){
					continue;
				}
			}


			_cardList.Add(keyValue.Key );
		}

	}

	void FillTeamList(){

		// "NONE" goes first so that dial index 0 clears the team filter; then come the teams with
		// ids 1 to 39 and 101 to 151 that exist in the table, in id order.
		_teamList.Add( TEAMNAME_NONE );

		for ( int ii = 1; ii < 40; ++ii ){
			TeamInfo team = UnitySingleton<TableManager>.Instance.GetTeamInfo( ii );
			if( null == team ) continue;
			
			_teamList.Add( team.teamName );
		}
		
		
		for( int ii = 101; ii < 152; ++ii ){
			TeamInfo team = UnitySingleton<TableManager>.Instance.GetTeamInfo( ii );
			if( null == team ) continue;
			
			_teamList.Add( team.teamName );
		}
	}

	

	public void OnButtonTeamList()
	{    
		string[] tempStr = _teamList.ToArray();

		OpenWheelDialPopup( tempStr,  0, 0,  OnSelectTeam);
	}


	void OnSelectTeam(int orderBy, int outputIndex){


		// An out-of-range dial index is ignored and the current team label stays.
		if(outputIndex >= _teamList.Count){
			return;
		}

		teamName_.text = _teamList[outputIndex];
	}

	private	void OpenWheelDialPopup(string[] tempStr, int orderBy, int inputIndex, WheelDialPopup.Delegate_ConfirmBtn fct)
	{
		// The wheel dial is opened once and cached; later calls only load the new entries and
		// callback into the same instance.
		if( null == _wheelDialPopup ) {
			var info = UnitySingleton< PopupControl >.Instance.Open<WheelDialPopup>( "WheelDialPopup" );
			_wheelDialPopup = info as WheelDialPopup;
		}
		_wheelDialPopup.SetWheelDialPopupInfo( tempStr, orderBy, inputIndex, fct );
	}


}
