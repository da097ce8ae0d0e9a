/*
 * Fetches derby record data from the server, caches it, and hands it to UI callbacks. Each Request
 * method builds a web request packet, sends it through a gate that allows one request at a time,
 * and stores the caller's callback; paged and ground requests also store the page or ground key
 * with it. NetManager passes responses to OnResponse, which reopens the gate and routes each one
 * by request type to a handler. The handler parses the packet, fills a cache and calls the stored
 * callback. Getters only read these caches and never send requests.
 */
using System.Collections.Generic;
using MaGuPacketLib;
using PacketLib;
using PktStruct = MaGuPacketLib.PktStruct;
using Enum = MaGuPacketLib.Enum;

/// <summary>
/// Registers itself with NetManager in Awake, so its OnResponse receives the server replies for the
/// record requests sent below.
/// </summary>
public class RecordDataManger : UnitySingleton<RecordDataManger>, IResponseReceiver
{
	/// <summary>
	/// Receives a page number for season and fame pages, the ground key for ground records, and 0
	/// for cover lists and career info.
	/// </summary>
	public delegate void OnPacketReceived(int index);
	
	/// <summary>
	/// Page size used to turn a flat record index into a 1-based page and an offset within that
	/// page.
	/// </summary>
	public const int RECORD_PER_PAGE = 20;

	// Derby Season Cover
	List<DerbyRecord>	_derbySeasonCoverList = null;
	OnPacketReceived	_derbySeasonCoverFunc = null;
	
	// Derby Fame Cover
	List<DerbyRecord>	_derbyFameCoverList = null;
	OnPacketReceived	_derbyFameCoverFunc = null;

	// Derby Season
	Dictionary<int, List<DerbyRecord>>				_derbySeasonMap	= new Dictionary<int, List<DerbyRecord>>();
	/// <summary>
	/// The key is the page that was last requested, and the response handler files its records
	/// under that key because it uses this stored value as the page.
	/// </summary>
	KeyValuePair<int, OnPacketReceived>				_derbySeasonFunc = new KeyValuePair<int, OnPacketReceived>();
	
	// Derby Fame
	Dictionary<int, List<DerbyRecord>>				_derbyFameMap = new Dictionary<int, List<DerbyRecord>>();
	KeyValuePair<int, OnPacketReceived>				_derbyFameFunc = new KeyValuePair<int, OnPacketReceived>();

	// Derby Career Information
	OnPacketReceived			_derbyCareerInfoFunc = null;
	/// <summary>
	/// Filled field by field when a career info response arrives; DerbyCareerInfo returns this
	/// field.
	/// </summary>
	PktStruct.DERBY_CAREER_INFO	_derbyCareerInfo = new PktStruct.DERBY_CAREER_INFO();

	// Derby Ground Information
	Dictionary<int, List<DerbyRecord>>				_derbyGroundMap = new Dictionary<int, List<DerbyRecord>>();
	KeyValuePair<int, OnPacketReceived>				_derbyGroundFunc = new KeyValuePair<int, OnPacketReceived>();
	
	/// <summary>
	/// True from the moment a request is sent until any response reaches OnResponse, whatever its
	/// type or result.
	/// </summary>
	bool		_requested = false;
	
	public PktStruct.DERBY_CAREER_INFO DerbyCareerInfo { get{ return _derbyCareerInfo; } }

	public void Awake()
	{		
		base.Awake();
		
		// Without this registration, OnResponse is never called and _requested would stay true
		// once a request had been sent.
		UnitySingleton<NetManager>.Instance.AddResponseReceiver(this);
		
		UnitySingleton<IndigatorManager>.Instance.Register(RequestType.RECORD_DERBY_SEASON_COVER);
		UnitySingleton<IndigatorManager>.Instance.Register(RequestType.RECORD_DERBY_FAME_COVER);
		UnitySingleton<IndigatorManager>.Instance.Register(RequestType.RECORD_DERBY_SEASON);
		UnitySingleton<IndigatorManager>.Instance.Register(RequestType.RECORD_DERBY_FAME);
		UnitySingleton<IndigatorManager>.Instance.Register(RequestType.RECORD_DERBY_CAREER_INFO);
		UnitySingleton<IndigatorManager>.Instance.Register(RequestType.RECORD_DERBY_SEASON_GROUND);
		
		// Empties the season and fame caches and resets the gate; the ground cache is not touched
		// here.
		ClearSeasonList();
		ClearFameList();
		
		_derbyCareerInfo = new PktStruct.DERBY_CAREER_INFO();
		
		_requested = false;
	}
	
	/// <summary>
	/// Drops the career, season cover and fame cover callbacks, so responses that arrive later
	/// still fill the caches but call nothing; the page and ground callbacks are kept.
	/// </summary>
	public void OnMoveScene()
	{
		_derbyCareerInfoFunc	= null;
		_derbySeasonCoverFunc	= null;
		_derbyFameCoverFunc		= null;
	}

	/// <summary>
	/// Sums the sizes of all cached pages, so pages that were never loaded add nothing to the
	/// total.
	/// </summary>
	public int GetDerbySeasonRecordCount()
	{
		int count = 0;

		foreach(KeyValuePair<int,List<DerbyRecord>> item in _derbySeasonMap)
		{
			count += item.Value.Count;
		}

		return count;
	}

	public int GetDerbyFameRecordCount()
	{
		int count = 0;
		
		foreach(KeyValuePair<int,List<DerbyRecord>> item in _derbyFameMap)
		{
			count += item.Value.Count;
		}
		
		return count;
	}

	/// <summary>
	/// Pages start at 1, so page 0 is always reported missing; any other page counts as present if
	/// a list was stored for it, even an empty one.
	/// </summary>
	public bool HasDerbySeasonPage(int page)
	{
		if (page == 0)
			return false ;

		List<DerbyRecord> list = null;
		_derbySeasonMap.TryGetValue(page, out list);

		if(list == null)
			return false;

		return true;
	}

	public bool HasDerbyFamePage(int page)
	{
		if (page == 0)
			return false ;

		List<DerbyRecord> list = null;
		_derbyFameMap.TryGetValue(page, out list);
		
		if(list == null)
			return false;
		
		return true;
	}

	public List<DerbyRecord> GetDerbySeasonCover()
	{
		return _derbySeasonCoverList;
	}

	public List<DerbyRecord> GetDerbyFameCover()
	{
		return _derbyFameCoverList;
	}
	
	public DerbyRecord GetDerbySeasonRecord(int index)
	{
		// Example: index 45 gives page 45/20+1 = 3 and offset 45%20 = 5, the sixth record on page
		// 3. Returns null if that page has not been loaded.
		int page = index / RECORD_PER_PAGE + 1;
		int item = index % RECORD_PER_PAGE;
		
		List<DerbyRecord> list = null;
		_derbySeasonMap.TryGetValue(page, out list);

		if(list == null)
			return null;
		
		return list[item];
	}
	
	public DerbyRecord GetDerbyFameRecord(int index)
	{
		int page = index / RECORD_PER_PAGE + 1;
		int item = index % RECORD_PER_PAGE;
		
		List<DerbyRecord> list = null;
		_derbyFameMap.TryGetValue(page, out list);

		if(list == null)
			return null;
		
		return list[item];
	}

	/// <summary>
	/// Returns the four-entry list stored by the ground handler, or null if that ground has not
	/// been loaded.
	/// </summary>
	public List<DerbyRecord> GetDerbyGroundRecord(int mapIndex)
	{
		List<DerbyRecord> list = null;
		_derbyGroundMap.TryGetValue(mapIndex, out list);
		
		if(list == null)
			return null;
		
		return list;
	}
		
	/// <summary>
	/// Clears the cover list and every cached season page, so later lookups return null until new
	/// data arrives.
	/// </summary>
	public void ClearSeasonList()
	{
		_derbySeasonCoverList = null;
		_derbySeasonMap.Clear();
	}

	public void ClearFameList()
	{
		_derbyFameCoverList	= null;
		_derbyFameMap.Clear();
	}

	// Derby Season Cover
	public void RequestDerbySeasonCover(OnPacketReceived func)
	{
		// Both cover requests use the same packet class and differ only in the record type, so the
		// response handler for each is chosen by the RequestType passed to Request.
		WebReqRecordSeasonDerbyCover req = new WebReqRecordSeasonDerbyCover();
		req.m_Content.Type = Enum.eDerbyRecordType.RecType_HOMERUN_DERBY_SEASON;
		Request(RequestType.RECORD_DERBY_SEASON_COVER, req);
		
		_derbySeasonCoverFunc = func;
	}
	
	// Derby Fame Cover
	public void RequestDerbyFameCover(OnPacketReceived func)
	{
		WebReqRecordSeasonDerbyCover req = new WebReqRecordSeasonDerbyCover();
		req.m_Content.Type = Enum.eDerbyRecordType.RecType_HOMERUN_DERBY_HOF_SEASON;
		Request(RequestType.RECORD_DERBY_FAME_COVER, req);
		
		_derbyFameCoverFunc = func;
	}

	public void RequestDerbySeasonPage(int page, Enum.eDerbyRecordIndex recordIndex, OnPacketReceived func)
	{
		WebReqRecordSeasonDerby req = new WebReqRecordSeasonDerby();
		req.m_Content.Type	= Enum.eDerbyRecordType.RecType_HOMERUN_DERBY_SEASON;
		req.m_Content.Index	= recordIndex;
		// The page is narrowed to short for the packet, while the full int is kept as the cache
		// key.
		req.m_Content.Page	= (short)page;
		Request(RequestType.RECORD_DERBY_SEASON, req);
		
		// Stored even if Request found another request pending and sent nothing, so this callback
		// and page replace any earlier ones.
		_derbySeasonFunc = new KeyValuePair<int, RecordDataManger.OnPacketReceived>(page, func);
	}
	
	public void RequestDerbyFamePage(int page, Enum.eDerbyRecordIndex recordIndex, OnPacketReceived func)
	{
		WebReqRecordSeasonDerby req = new WebReqRecordSeasonDerby();
		req.m_Content.Type	= Enum.eDerbyRecordType.RecType_HOMERUN_DERBY_HOF_SEASON;
		req.m_Content.Index	= recordIndex;
		req.m_Content.Page	= (short)page;
		Request(RequestType.RECORD_DERBY_FAME, req);
		
		_derbyFameFunc = new KeyValuePair<int, RecordDataManger.OnPacketReceived>(page, func);
	}

	public void RequestDerbyCareerInfo(OnPacketReceived func)
	{
		// Unlike the other requests, this one sets no fields on its packet.
		Request(RequestType.RECORD_DERBY_CAREER_INFO, new WebReqDerbyInfo());
		_derbyCareerInfoFunc = func;
	}

	public void RequestDerbySeasonGround(int index, OnPacketReceived func)
	{
		WebReqRecordSeasonDerbyGround req = new WebReqRecordSeasonDerbyGround();
		req.m_Content.Type		= Enum.eDerbyRecordType.RecType_HOMERUN_DERBY_GROUND;
		// The (byte) cast keeps only the low 8 bits in the packet, so 256 would be sent as 0; the
		// map key stored below uses the unchanged int.
		req.m_Content.Ground	= (byte)index;
		
		Request(RequestType.RECORD_DERBY_SEASON_GROUND, req);
		_derbyGroundFunc = new KeyValuePair<int, RecordDataManger.OnPacketReceived>(index, func);
	}
	
	public void Request(RequestType reqType, PacketLib.WebRequestBase reqPacket)
	{
		// While a request is pending, this call is silently skipped, so callers get no sign that
		// nothing was sent.
		if (_requested == false)
		{
			_requested = true;
			UnitySingleton<NetManager>.Instance.Request(reqType, reqPacket);
		}
	}
	
	public void OnResponse(ResponsePacket resPacket)
	{
		// The gate reopens before dispatch, so an error reply or a parse failure still allows the
		// next request; a type not listed below only reopens the gate.
		_requested = false;
		
		switch(resPacket.reqType)
		{
		case RequestType.RECORD_DERBY_SEASON_COVER:		OnResponseRecordDerbySeasonCover(resPacket);		break;
		case RequestType.RECORD_DERBY_FAME_COVER:		OnResponseRecordDerbyFameCover(resPacket);			break;
		case RequestType.RECORD_DERBY_SEASON:			OnResponseRecordDerbySeason(resPacket);				break;
		case RequestType.RECORD_DERBY_FAME:				OnResponseRecordDerbyFame(resPacket);				break;
		case RequestType.RECORD_DERBY_CAREER_INFO:		OnResponseRecordDerbyCareerInfo(resPacket);			break;
		case RequestType.RECORD_DERBY_SEASON_GROUND:	OnResponseRecordDerbySeasonGround(resPacket);		break;

		}
	}
	
	// Derby Season Cover
	public void OnResponseRecordDerbySeasonCover(ResponsePacket resPacket)
	{
		WebResRecordSeasonDerbyCover resGamePacket = UnitySingleton<NetManager>.Instance.ParsePacket<WebResRecordSeasonDerbyCover>(resPacket);
		// On a null parse, an error code or null Records, the handler returns before touching the
		// cache or the callback, so the callback stays stored.
		if(resGamePacket == null)		return;
		if(resGamePacket.nResultCode != ErrorCode.Success)		return;

		List<DerbyRecord> list = new List<DerbyRecord>();

		if (resGamePacket.Records == null)
			return ;
		
		// Takes at most the first three server records.
		for (int i = 0; i < resGamePacket.Records.Count && i < 3; i++)
		{
			DerbyRecord item = new DerbyRecord(resGamePacket.Records[i]);
			list.Add(item);
		}
		
		// Pads the list with empty records up to three. Example: one record from the server gives
		// one real entry, two empty ones, and the fly record as the fourth.
		for (int i = list.Count; i < 3; i++)
		{
			DerbyRecord item = new DerbyRecord();
			list.Add(item);
		}
		
		// The fly record always takes index 3, so cover lists stored here always have four
		// entries.
		DerbyRecord recordFly = new DerbyRecord(resGamePacket.RecordFly);
		list.Add(recordFly);
		
		_derbySeasonCoverList = list;

		// Call function
		if (_derbySeasonCoverFunc != null)
		{
			_derbySeasonCoverFunc(0);
		}

		// Cleared after the call, so one response triggers the callback only once.
		_derbySeasonCoverFunc = null;
	}
	
	// Derby Fame Cover
	public void OnResponseRecordDerbyFameCover(ResponsePacket resPacket)
	{
		// Same steps as the season cover handler, but the result goes to the fame cover list and
		// its callback.
		WebResRecordSeasonDerbyCover resGamePacket = UnitySingleton<NetManager>.Instance.ParsePacket<WebResRecordSeasonDerbyCover>(resPacket);
		if(resGamePacket == null)		return;
		if(resGamePacket.nResultCode != ErrorCode.Success)		return;
		
		List<DerbyRecord> list = new List<DerbyRecord>();

		if (resGamePacket.Records == null)
			return ;
		
		for (int i = 0; i < resGamePacket.Records.Count && i < 3; i++)
		{
			DerbyRecord item = new DerbyRecord(resGamePacket.Records[i]);
			list.Add(item);
		}
		
		for (int i = list.Count; i < 3; i++)
		{
			DerbyRecord item = new DerbyRecord();
			list.Add(item);
		}
		
		DerbyRecord recordFly = new DerbyRecord(resGamePacket.RecordFly);
		list.Add(recordFly);
		
		_derbyFameCoverList = list;
		
		// Call function
		if (_derbyFameCoverFunc != null)
		{
			_derbyFameCoverFunc(0);
		}

		_derbyFameCoverFunc = null;
	}
	
	// Derby Season
	public void OnResponseRecordDerbySeason(ResponsePacket resPacket)
	{
		WebResRecordSeasonDerby resGamePacket = UnitySingleton<NetManager>.Instance.ParsePacket<WebResRecordSeasonDerby>(resPacket);
		if(resGamePacket == null)		return;
		if(resGamePacket.nResultCode != ErrorCode.Success)		return;
		
		// The page comes from the stored request, so a reply is filed under whichever page was
		// last requested.
		int page = _derbySeasonFunc.Key;
		List<DerbyRecord> list = new List<DerbyRecord>();

		if (resGamePacket.Records == null)
			return ;
		
		// All returned records are kept, with no padding; a page may hold fewer than
		// RECORD_PER_PAGE records.
		for (int i = 0; i < resGamePacket.Records.Count; i++)
		{
			DerbyRecord item = new DerbyRecord(resGamePacket.Records[i]);
			list.Add(item);
		}
		
		// Replaces any list already cached for this page; the page callback stays stored after it
		// is called.
		_derbySeasonMap[page] = list;
		
		// Call function
		_derbySeasonFunc.Value(page);
	}
	
	// Derby Fame
	public void OnResponseRecordDerbyFame(ResponsePacket resPacket)
	{
		WebResRecordSeasonDerby resGamePacket = UnitySingleton<NetManager>.Instance.ParsePacket<WebResRecordSeasonDerby>(resPacket);
		if(resGamePacket == null)		return;
		if(resGamePacket.nResultCode != ErrorCode.Success)		return;
		
		// Same flow as the season page handler, using the fame map and the fame key and callback.
		int page = _derbyFameFunc.Key;
		List<DerbyRecord> list = new List<DerbyRecord>();

		if (resGamePacket.Records == null)
			return ;
		
		for (int i = 0; i < resGamePacket.Records.Count; i++)
		{
			DerbyRecord item = new DerbyRecord(resGamePacket.Records[i]);
			list.Add(item);
		}
		
		_derbyFameMap[page] = list;
		
		// Call function
		_derbyFameFunc.Value(page);
	}
	
	public void OnResponseRecordDerbyCareerInfo(ResponsePacket resPacket)
	{
		WebResDerbyInfo resGamePacket = UnitySingleton<NetManager>.Instance.ParsePacket<WebResDerbyInfo>(resPacket);
		// Only a null parse stops this handler; the result code is not checked before copying.
		if(resGamePacket == null)		return;
		
		_derbyCareerInfo.mSeasonNo					= resGamePacket.careerInfo.mSeasonNo;
		_derbyCareerInfo.mSeasonHR					= resGamePacket.careerInfo.mSeasonHR;
		_derbyCareerInfo.mSeasonRank				= resGamePacket.careerInfo.mSeasonRank;
		_derbyCareerInfo.mSeasonGrade				= resGamePacket.careerInfo.mSeasonGrade;
		   
		_derbyCareerInfo.mSeasonFlydis_HR			= resGamePacket.careerInfo.mSeasonFlydis_HR;
		_derbyCareerInfo.mSeasonCardIndex_HR		= resGamePacket.careerInfo.mSeasonCardIndex_HR;
		_derbyCareerInfo.mSeasonUID_HR				= resGamePacket.careerInfo.mSeasonUID_HR;
		_derbyCareerInfo.mSeasonGround_HR			= resGamePacket.careerInfo.mSeasonGround_HR;
		_derbyCareerInfo.mSeasonETCExtend_HR		= resGamePacket.careerInfo.mSeasonETCExtend_HR;
		_derbyCareerInfo.mSeasonETCInfo_HR			= resGamePacket.careerInfo.mSeasonETCInfo_HR;
		   
		_derbyCareerInfo.mSeasonFlydis_Dis			= resGamePacket.careerInfo.mSeasonFlydis_Dis;
		_derbyCareerInfo.mSeasonCardIndex_Dis		= resGamePacket.careerInfo.mSeasonCardIndex_Dis;
		_derbyCareerInfo.mSeasonUID_Dis				= resGamePacket.careerInfo.mSeasonUID_Dis;
		_derbyCareerInfo.mSeasonGround_Dis			= resGamePacket.careerInfo.mSeasonGround_Dis;
		_derbyCareerInfo.mSeasonETCExtend_Dis		= resGamePacket.careerInfo.mSeasonETCExtend_Dis;
		_derbyCareerInfo.mSeasonETCInfo_Dis			= resGamePacket.careerInfo.mSeasonETCInfo_Dis;

		_derbyCareerInfo.mTotalHR					= resGamePacket.careerInfo.mTotalHR;
		_derbyCareerInfo.mTotalRank					= resGamePacket.careerInfo.mTotalRank;
		_derbyCareerInfo.mTotalGrade				= resGamePacket.careerInfo.mTotalGrade;
		   
		_derbyCareerInfo.mTotalFlydis_HR			= resGamePacket.careerInfo.mTotalFlydis_HR;
		_derbyCareerInfo.mTotalCardIndex_HR			= resGamePacket.careerInfo.mTotalCardIndex_HR;
		_derbyCareerInfo.mTotalUID_HR				= resGamePacket.careerInfo.mTotalUID_HR;
		_derbyCareerInfo.mTotalGround_HR			= resGamePacket.careerInfo.mTotalGround_HR;
		_derbyCareerInfo.mTotalETCExtend_HR			= resGamePacket.careerInfo.mTotalETCExtend_HR;
		_derbyCareerInfo.mTotalETCInfo_HR			= resGamePacket.careerInfo.mTotalETCInfo_HR;
		   
		_derbyCareerInfo.mTotalFlydis_Dis			= resGamePacket.careerInfo.mTotalFlydis_Dis;
		_derbyCareerInfo.mTotalCardIndex_Dis		= resGamePacket.careerInfo.mTotalCardIndex_Dis;
		_derbyCareerInfo.mTotalUID_Dis				= resGamePacket.careerInfo.mTotalUID_Dis;
		_derbyCareerInfo.mTotalGround_Dis			= resGamePacket.careerInfo.mTotalGround_Dis;
		_derbyCareerInfo.mTotalETCExtend_Dis		= resGamePacket.careerInfo.mTotalETCExtend_Dis;
		// After this copy, the season number is incremented by one, so DerbyCareerInfo.mSeasonNo
		// reads one higher than the value the server sent.
		_derbyCareerInfo.mTotalETCInfo_Dis			= resGamePacket.careerInfo.mTotalETCInfo_Dis;		

		//	하드코딩 시즌이 남아있으므로 더 처리.
		_derbyCareerInfo.mSeasonNo++;

		// Call function
		if (_derbyCareerInfoFunc != null)
		{
			_derbyCareerInfoFunc(0);
		}
		
		_derbyCareerInfoFunc = null;
	}

	public void OnResponseRecordDerbySeasonGround(ResponsePacket resPacket)
	{
		WebResRecordSeasonDerbyGround resGamePacket = UnitySingleton<NetManager>.Instance.ParsePacket<WebResRecordSeasonDerbyGround>(resPacket);
		if(resGamePacket == null)		return;
		// Same early returns as the cover handlers. The list is built the same way: up to three
		// records, padded to three, then the fly record.
		if(resGamePacket.nResultCode != ErrorCode.Success)		return;
		
		List<DerbyRecord> list = new List<DerbyRecord>();

		if (resGamePacket.Records == null)
			return ;
		
		for (int i = 0; i < resGamePacket.Records.Count && i < 3; i++)
		{
			DerbyRecord item = new DerbyRecord(resGamePacket.Records[i]);
			list.Add(item);
		}
		
		for (int i = list.Count; i < 3; i++)
		{
			DerbyRecord item = new DerbyRecord();
			list.Add(item);
		}
		
		DerbyRecord recordFly = new DerbyRecord(resGamePacket.RecordFly);
		list.Add(recordFly);
		
		// Uses the ground key stored with the request as the map key and passes it to the
		// callback, which is not cleared afterwards.
		_derbyGroundMap[_derbyGroundFunc.Key] = list;
		
		// Call function
		_derbyGroundFunc.Value(_derbyGroundFunc.Key);
	}
}
