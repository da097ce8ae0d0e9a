/*
 * Caches trade market data on the client: the sale list, the player's own registered sell list, a
 * wish list, an interest counter, prices keyed by card index, and recommend pages keyed by page
 * number. The sale list is built from card indexes by SetSaleData, then filled with prices and
 * states by card index or array position as replies arrive. Paging checks test windows of eight
 * entries to see whether they are loaded. The Need methods pass a cached list to a
 * Trader.OnGetList callback and report through their return value whether the cache could answer.
 * Recommend pages start at 1 and hold ten entries each, and Destroy resets every collection and
 * counter.
 */
using System.Collections.Generic;
using MaGuPacketLib.PktStruct;
//using NSDefine;
//using NSBroker;

namespace Trade
{
    public class TradeDataManager
    {
        /// <summary>
        /// Prices keyed by card index; one entry per card, and a later set replaces it.
        /// </summary>
        Dictionary<uint, TradeDataPrice> _dicCardPrice = new Dictionary<uint, TradeDataPrice>(5);
        int _interestCount = 0;
        /// <summary>
        /// Limit exposed through InterestMaxCount; Destroy sets it back to 4.
        /// </summary>
        int _interestMaxCount = 4;

        /// <summary>
        /// Entries are TradeDataSale; several methods cast them back to that type without checking.
        /// </summary>
        List<TradeDataBase> _saleList = new List<TradeDataBase>();
        List<TradeDataBase> _sellCardList = new List<TradeDataBase>(5);
        List<TradeDataBase> _wishList = new List<TradeDataBase>(5);
        List<uint> _interestList = new List<uint>(4);
        /// <summary>
        /// Recommend pages keyed by page number from 1; GetRecommendData assumes ten entries per
        /// page.
        /// </summary>
        Dictionary<int, List<TradeDataBase>> _recommendListMap = new Dictionary<int, List<TradeDataBase>>();

        public int InterestCount
        {
            get { return _interestCount; }
        }
        public int InterestMaxCount
        {
            get { return _interestMaxCount; }
        }

        public int GetSaleDataCount()
        {
            return _saleList.Count;
        }

        /// <summary>
        /// Empties every collection and resets both counters, so the instance can be reused.
        /// </summary>
        public void Destroy()
        {
            _interestCount = 0;
            _interestMaxCount = 4;

            _dicCardPrice.Clear();
            _saleList.Clear();
            _sellCardList.Clear();
            _wishList.Clear();
            _interestList.Clear();
            _recommendListMap.Clear();
        }

        public List<TradeDataBase> GetRecommendList( int page )
        {
            // The page argument only gates the call: when that page exists, every cached page is
            // joined into one new list in the dictionary's enumeration order.
            if ( _recommendListMap == null
              || _recommendListMap.Count == 0 )
            {
                return null;
            }
            if( _recommendListMap.ContainsKey( page ) == false )
            {
                return null;
            }

            List<TradeDataBase> tmpList = new List<TradeDataBase>();

            foreach( KeyValuePair<int, List<TradeDataBase>> item in _recommendListMap )
            {
                tmpList.AddRange( item.Value.ToArray() );
            }

            return tmpList;
        }

        /// <summary>
        /// Always invokes the callback with null and reports success.
        /// </summary>
        public bool NeedRegistSelect( Trader.OnGetList del )
        {
            if ( del != null )
            {
                del(null);
            }

            return true;
        }

        public bool NeedSellList( Trader.OnGetList del )
        {
            // An empty or null sell list returns false without invoking the callback.
            if ( _sellCardList == null
              || _sellCardList.Count == 0 )
            {
                return false;
            }

            if ( del != null )
            {
                del(_sellCardList);
            }

            return true;
        }

        public bool NeedWishList( Trader.OnGetList del )
        {
            // Same rule as NeedSellList: an empty wish list returns false and the callback is not
            // invoked.
            if ( _wishList == null
              || _wishList.Count == 0 )
            {
                return false;
            }

            if ( del != null )
            {
                del(_wishList);
            }

            return true;
        }

        public bool NeedSaleList( Trader.OnGetList del )
        {
            // The sale list is handed over even when empty, and the call always returns true.
            if ( del != null )
            {
                del(_saleList);
            }

            return true;
        }

        public void SetSaleData( List<uint> cardList )
        {
            // Rebuilds the list from card indexes only; prices and states arrive later through
            // SetSaleDataPrice and SetSaleDataState.
            _saleList.Clear();

            for (int i = 0; i < cardList.Count; ++i)
            {
                _saleList.Add( new TradeDataSale(cardList[i]) );
            }
        }

        public void SortSaleList( eSortType_SaleProduct sortType )
        {
            SortTradeSaleData( _saleList, sortType );
        }

        public void SetSaleDataPrice( CARDAQ_SERVER_INFO[] cardaqInfo )
        {
            for (int index = 0; index < cardaqInfo.Length; ++index)
            {
                // Each server record is matched to the sale list by card index; records whose card
                // is not listed are ignored.
                SetSaleDataPrice(
                    cardaqInfo[index].nCardIndex,
                    cardaqInfo[index].nOfferPrice,
                    cardaqInfo[index].nSeqID,
                    cardaqInfo[index].nRegTick,
                    cardaqInfo[index].sCName);
            }
        }

        public void SetSaleDataPrice(
            uint cardIndex, uint price,
            uint seqID, uint regTick,
            string registerName )
        {
            // Matches the first entry with this card index, so a card listed twice gets its price
            // on the first entry only.
            TradeDataBase saleData = GetSaleDataByCardIndex( cardIndex );
            if ( saleData == null )
            {
                return;
            }

            ((TradeDataSale)saleData).SetPrice( price, seqID, regTick, registerName );
        }

        public void SetSaleDataRequestTimeOut( int arrayIndex )
        {
            //  수신이 되어있거나 SendReq 상태가 아니라면 무시
            if ( HasReceivedSaleData( arrayIndex ) == true )
            {
                return;
            }

            TradeDataSale data = GetSaleData( arrayIndex );
            if ( data == null )
            {
                return;
            }
            if ( data.State != eSaleDataState.STATE_SEND_REQUEST )
            {
                return;
            }

            SetSaleDataState( arrayIndex, eSaleDataState.STATE_RECEIVED );
        }

        public void SetSaleDataState( int arrayIndex, eSaleDataState state )
        {
            TradeDataBase saleData = GetSaleData(arrayIndex);
            if ( saleData == null )
            {
                return;
            }

            uint cardIndex = saleData.GetCardIndex();
            // The entry is replaced, not changed in place: a new TradeDataSale built from the card
            // index and the new state is inserted at the old position, so the list order is kept.
            int saleListIndex = _saleList.LastIndexOf( saleData );

            _saleList.Remove( saleData );
            _saleList.Insert( saleListIndex, new TradeDataSale(cardIndex, state) );
        }

        public void SetSellList( CARDAQ_INFO[] cardaqData, uint[] lastPrice, uint[] averagePrice )
        {
            // Cleared first, so a null array leaves the sell list empty.
            _sellCardList.Clear();
            if (cardaqData == null)
            {
                return;
            }
            for (int i = 0; i < cardaqData.Length; ++i)
            {
                // Empty slots with card index 0 are skipped, while lastPrice and averagePrice are
                // read at the same i, so both arrays must be at least as long as cardaqData.
                if ( cardaqData[i].nCardIndex == 0 )
                {
                    continue;
                }

                _sellCardList.Add( new TradeDataRegisting(cardaqData[i], lastPrice[i], averagePrice[i]) );
            }
        }

        public void RemoveSellList(uint seqID)
        {
            // A seqID of 0 is ignored; otherwise only the first entry with that seqID is removed.
            if (seqID == 0)
            {
                return;
            }

            for (int i=0; i<_sellCardList.Count; ++i)
            {
                if (_sellCardList[i].GetSeqID() != seqID)
                {
                    continue;
                }

                _sellCardList.Remove(_sellCardList[i]);
                break;
            }
        }

        public void RemoveSaleList(uint cardIndex)
        {
            // Removes the first match from the sale list and the first match from each recommend
            // page; card index 0 is ignored.
            if (cardIndex == 0)
            {
                return;
            }

            for (int i = 0; i < _saleList.Count; ++i)
            {
                if (_saleList[i].GetCardIndex() != cardIndex)
                {
                    continue;
                }

                _saleList.Remove(_saleList[i]);
                break;
            }

            foreach ( KeyValuePair<int, List<TradeDataBase>> item in _recommendListMap )
            {
                List<TradeDataBase> saleList = item.Value;
                for( int i=0; i<saleList.Count; ++i )
                {
                    if ( saleList[i].GetCardIndex() != cardIndex )
                    {
                        continue;
                    }

                    saleList.Remove( saleList[i] );
                    break;
                }
            }
        }

        public void SetWishList( List<TradeDataInterest> lstTradeData )
        {
            // Replaces the wish list with the given entries; AddWishList below does exactly the
            // same, so neither one appends.
            ListCopy<TradeDataInterest>( _wishList, lstTradeData );
        }

        public void SetInterestList( List<uint> lstInterest )
        {
            // Stores the given list itself and takes its count; AddInterestList and
            // RemoveInterestList later change only the count, not this list.
            _interestList = lstInterest;
            _interestCount = _interestList.Count;
        }

        public void AddInterestList()
        {
            ++_interestCount;
        }

        public void AddSellList( CARDAQ_INFO info, uint last, uint ave )
        {
            _sellCardList.Add( new TradeDataRegisting(info, last, ave) );
        }

        public void AddWishList( List<TradeDataInterest> lstTradeData )
        {
            ListCopy<TradeDataInterest>( _wishList, lstTradeData );
        }

        public void RemoveInterestList()
        {
            --_interestCount;
        }

        public bool IsGetPriceInfo( uint pCardIndex )
        {
            return _dicCardPrice.ContainsKey( pCardIndex );
        }

        public TradeDataPrice GetPriceInfo( uint pCardIndex )
        {
            if ( IsGetPriceInfo( pCardIndex ) == true )
            {
                return _dicCardPrice[pCardIndex];
            }
            else
            {
                return null;
            }
        }

        public void SetPriceInfo( TradeDataPrice data )
        {
            // Inserts or overwrites the entry for this card index.
            _dicCardPrice[data.CardIndex] = data;
        }

        public void SetPriceInfo( Dictionary<uint, TradeDataPrice> resList )
        {
            Dictionary<uint, TradeDataPrice>.KeyCollection keys = resList.Keys;
            Dictionary<uint, TradeDataPrice>.KeyCollection.Enumerator iter = keys.GetEnumerator();

            // Merges: keys in resList overwrite or add entries, and other cached prices are kept.
            while ( true == iter.MoveNext() )
            {
                _dicCardPrice[iter.Current] = resList[iter.Current];
            }
        }

        public TradeDataSale GetSaleData( int arrayIndex )
        {
            // Returns null at or past the end of the list.
            if ( _saleList.Count <= arrayIndex )
            {
                return null;
            }

            return (TradeDataSale)_saleList[arrayIndex];
        }

        public TradeDataBase GetSaleDataByCardIndex( uint cardIndex )
        {
            for (int i = 0; i < _saleList.Count; ++i)
            {
                TradeDataSale sale = (TradeDataSale)_saleList[i];
                if ( sale.GetCardIndex() != cardIndex )
                {
                    continue;
                }

                return _saleList[i];
            }

            return null;
        }

        /// <summary>
        /// Returns 0 when the index is past the end, the same value used for an empty card slot.
        /// </summary>
        public uint GetSaleDataCardIndex( int arrayIndex )
        {
            if ( _saleList.Count <= arrayIndex )
            {
                return 0;
            }

            return _saleList[arrayIndex].GetCardIndex();
        }

        public eSaleDataState GetSaleDataState( int arrayIndex )
        {
            // An index past the end reads as STATE_NONE.
            if ( _saleList.Count <= arrayIndex )
            {
                return eSaleDataState.STATE_NONE;
            }

            return ((TradeDataSale)_saleList[arrayIndex]).State;
        }

        public bool HasSaleData( int arrayIndex, bool isDown )
        {
            // Downward check: the eight entries from arrayIndex on must each have a nonzero card
            // index; reaching the end of the list stops the check and still yields true.
            if ( isDown == true )
            {
                for (int i=arrayIndex; i<arrayIndex+8; ++i )
                {
                    if ( _saleList.Count <= i )
                    {
                        break;
                    }

                    TradeDataSale data = GetSaleData(i);
                    if ( data == null )
                    {
                        return false;
                    }
                    if ( data.GetCardIndex() == 0 )
                    {
                        return false;
                    }
                }
            }
            else
            {
                // Upward check: j runs from arrayIndex down while j > arrayIndex-8, so arrayIndex
                // 10 checks entries 10 to 3, and the loop stops early at j < 0. Every checked
                // entry must already be received.
                for (int i=( arrayIndex - 8 ), j=arrayIndex; i<j; --j )
                {
                    if ( j < 0 )
                    {
                        break;
                    }

                    if ( HasReceivedSaleData( j ) == false )
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public bool HasReceivedSaleData( int arrayIndex )
        {
            // Received means the entry exists, has a nonzero card index and seqID, and reports
            // IsReceived.
            TradeDataSale data = GetSaleData(arrayIndex);
            if ( data == null )
            {
                return false;
            }
            if ( data.GetCardIndex() == 0 )
            {
                return false;
            }
            if ( data.GetSeqID() == 0 )
            {
                return false;
            }

            return data.IsReceived();
        }
        
        public bool HasReceivedSaleData( int arrayIndex, bool isDown )
        {
            if ( isDown == true )
            {
                // Unlike HasSaleData, this downward window does not stop at the end of the list: a
                // slot past it reads as null and makes the result false.
                for (int i=arrayIndex; i<arrayIndex+8; ++i )
                {
                    if ( HasReceivedSaleData( i ) == false )
                    {
                        return false;
                    }
                }
            }
            else
            {
                for (int i=( arrayIndex - 8 ), j=arrayIndex; i<j; --j )
                {
                    if ( j < 0 )
                    {
                        break;
                    }

                    if ( HasReceivedSaleData( j ) == false )
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Sum of the entries on all cached recommend pages.
        /// </summary>
        public int GetRecommendCount()
        {
            int result = 0;

            foreach(KeyValuePair<int, List<TradeDataBase>> item in _recommendListMap)
            {
                result += item.Value.Count;
            }

            return result;
        }

        public int GetRecommendPageCount()
        {
            return _recommendListMap.Count;
        }

        public TradeDataBase GetRecommendData( int index )
        {
            // Flat index to page and slot, with ten per page and pages from 1: index 23 gives page
            // 3, slot 3.
            int page = ( index / 10 ) + 1;
            int listIndex = index % 10;

            List<TradeDataBase> list = null;
            _recommendListMap.TryGetValue( page, out list );
            
            if ( list == null || listIndex >= list.Count )
            {
                return null;
            }

            return list[listIndex];
        }

        public bool HasRecommendPage( int page )
        {
            // Pages start at 1, so page 0 is never present.
            if ( page == 0 )
            {
                return false;
            }

            List<TradeDataBase> val = null;
            _recommendListMap.TryGetValue( page, out val );
            if ( val == null )
            {
                return false;
            }

            return true;
        }

        public void AddRecommendPage( CARDAQ_INFO[] data, int page )
        {
            List<TradeDataBase> list = new List<TradeDataBase>();

            for (int i = 0; i < data.Length; ++i)
            {
                // Entries with card index 0 or seqID 0 are dropped.
                if ( data[i].nCardIndex == 0 )
                {
                    continue;
                }
                if ( data[i].nSeqID == 0 )
                {
                    continue;
                }

                TradeDataSale saleData = new TradeDataSale(data[i]);
                list.Add( saleData );
            }

            // When nothing is left, the page is not stored, so HasRecommendPage stays false for it
            // and any earlier page under that number is kept.
            if ( list.Count == 0 )
            {
                return;
            }

            // The last entry on each stored page is marked STATE_RECOMMENDLAST.
            TradeDataSale last = list[list.Count-1] as TradeDataSale;
            last.State = eSaleDataState.STATE_RECOMMENDLAST;

            // Stores the page under its number, replacing any page already there.
            _recommendListMap[page] = list;
        }

        public void ClearRecommend()
        {
            _recommendListMap.Clear();
        }

        private void ListCopy<T>( List<TradeDataBase> copyList, List<T> originalList ) 
        {
            if ( copyList == null )
            {
                copyList = new List<TradeDataBase>();
            }

            // The target is cleared before the null check, so a null source leaves it empty.
            copyList.Clear();

            if ( originalList == null )
            {
                return;
            }

            for ( byte i=0; i<originalList.Count; ++i )
            {
                // Each item is cast with as, so an item that is not a TradeDataBase is added as
                // null.
                copyList.Add( (originalList[i] as TradeDataBase) );
            }
        }

        //정렬
        public void SortTradeSaleData( List<TradeDataBase> pList, eSortType_SaleProduct pSortType )
        {
            // Grade_Upper reuses CompareGrade and then reverses the list, while Price_Upper uses
            // ComparePrice2, whose operands are swapped, so unreceived entries still go last.
            switch( pSortType )
            {
            case eSortType_SaleProduct.SORT_NONE:                                                   break; 
            case eSortType_SaleProduct.Position_1:          Sort( pList, ComparePosition, true );   break;
            case eSortType_SaleProduct.Position_2:          Sort( pList, ComparePosition2, true );  break;
            case eSortType_SaleProduct.Grade_Low:           Sort( pList, CompareGrade, true );      break;
            case eSortType_SaleProduct.Grade_Upper:         Sort( pList, CompareGrade, false );     break;
            case eSortType_SaleProduct.Price_Low:           Sort( pList, ComparePrice, true );      break;
            case eSortType_SaleProduct.Price_Upper:         Sort( pList, ComparePrice2, true );     break;
            }
        }

        // 정렬
        private void Sort( List<TradeDataBase> pList, System.Comparison<TradeDataBase> func, bool isIncrease )
        {
            if( pList == null )
                return;

            // List.Sort is not stable, so entries the comparer rates equal may change order.
            pList.Sort( func );

            if( false == isIncrease )
                pList.Reverse();
        }

        // 라인업순
        private int CompareTeam( TradeDataBase x, TradeDataBase y )
        {
            CardBasicInfo xBasicInfo = x.GetPlayerCard().basicInfo;
            CardBasicInfo yBasicInfo = y.GetPlayerCard().basicInfo;

            if ( xBasicInfo == null ) return -1;
            if ( yBasicInfo == null ) return  1;

            return xBasicInfo.teamIndex.CompareTo( yBasicInfo.teamIndex );
        }

        private int ComparePosition( TradeDataBase x, TradeDataBase y )
        {
            CardBasicInfo xBasicInfo = x.GetPlayerCard().basicInfo;
            CardBasicInfo yBasicInfo = y.GetPlayerCard().basicInfo;

            // Entries without basicInfo sort to the front for the position comparers.
            if ( xBasicInfo == null ) return -1;
            if ( yBasicInfo == null ) return  1;

            return xBasicInfo.position.CompareTo( yBasicInfo.position );
        }

        private int ComparePosition2( TradeDataBase x, TradeDataBase y )
        {
            CardBasicInfo xBasicInfo = x.GetPlayerCard().basicInfo;
            CardBasicInfo yBasicInfo = y.GetPlayerCard().basicInfo;

            if ( xBasicInfo == null ) return -1;
            if ( yBasicInfo == null ) return  1;

            bool hasDP_X = DualPositionUtil.HasDualPosition(((TradeDataSale)x).PlayerCard);
            bool hasDP_Y = DualPositionUtil.HasDualPosition(((TradeDataSale)y).PlayerCard);
            // Cards without a dual position go after those with one; two such cards compare equal.
            // Cards that both have one are ordered by position2.
            if ( false == hasDP_X )
            {
                return ( false == hasDP_Y ) ? 0 : 1;
            }
            if ( false == hasDP_Y )
            {
                return -1;
            }

            return xBasicInfo.position2.CompareTo( yBasicInfo.position2 );
        }

        // 희귀도순
        private int CompareGrade( TradeDataBase x, TradeDataBase y )
        {
            CardBasicInfo xBasicInfo = x.GetPlayerCard().basicInfo;
            CardBasicInfo yBasicInfo = y.GetPlayerCard().basicInfo;

            // Here the null check is inverted, so entries without basicInfo sort to the end.
            if ( xBasicInfo == null ) return 1;
            if ( yBasicInfo == null ) return -1;

            // Orders by the table's sort score for each grade, not by the raw lv value.
            return TableManager.GetCardGradeScoreForSort( (MaGuPacketLib.Enum.eCardGrade)xBasicInfo.lv ).CompareTo( TableManager.GetCardGradeScoreForSort((MaGuPacketLib.Enum.eCardGrade)yBasicInfo.lv) );
        }

        // 가격순
        private int ComparePrice( TradeDataBase x, TradeDataBase y )
        {
            TradeDataSale xSaleData = x as TradeDataSale;
            TradeDataSale ySaleData = y as TradeDataSale;

            // Received entries come first: true compares greater than false, and the operands are
            // swapped.
            int res_0 = ySaleData.IsReceived().CompareTo( xSaleData.IsReceived() );

            if (res_0 != 0) 
            {
                return res_0;
            }

            int res_1 = xSaleData.GetPrice().CompareTo( ySaleData.GetPrice() );
            int res_2 = xSaleData.PlayerCard.basicInfo.lv.CompareTo( ySaleData.PlayerCard.basicInfo.lv );
            int res_3 = xSaleData.PlayerCard.basicInfo.year.CompareTo( ySaleData.PlayerCard.basicInfo.year );

            // Price ascending, then lv, then year: two entries both priced 500 with lv 3 and lv 5
            // give res_2 < 0, so the lv 3 entry goes first; year decides only when price and lv
            // both tie.
            if ((res_1 == 0) && (res_2 == 0) && (res_3 != 0)) 
            {
                return res_3;
            }
            if ( (res_1 == 0) && (res_2 != 0) )
            {
                return res_2;
            }

            return res_1;
        }

        // 가격순(내림차순)
        private int ComparePrice2( TradeDataBase x, TradeDataBase y )
        {
            TradeDataSale xSaleData = x as TradeDataSale;
            TradeDataSale ySaleData = y as TradeDataSale;

            // Same received-first rule as ComparePrice; only the price, lv and year comparisons
            // below are reversed.
            int res_0 = ySaleData.IsReceived().CompareTo( xSaleData.IsReceived() );

            if (res_0 != 0)
            {
                return res_0;
            }

            // Operands are swapped, so price, lv and year all sort descending: prices 900 and 500
            // put the 900 entry first.
            int res_1 = ySaleData.GetPrice().CompareTo( xSaleData.GetPrice() );
            int res_2 = ySaleData.PlayerCard.basicInfo.lv.CompareTo( xSaleData.PlayerCard.basicInfo.lv );
            int res_3 = ySaleData.PlayerCard.basicInfo.year.CompareTo( xSaleData.PlayerCard.basicInfo.year );

            if ((res_1 == 0) && (res_2 == 0) && (res_3 != 0)) 
            {
                return res_3;
            }
            if ( (res_1 == 0) && (res_2 != 0) )
            {
                return res_2;
            }

            return res_1;
        }
    }
}
