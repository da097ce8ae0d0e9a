/*
 * An entry in the register-selection list. It carries only a slot index, a card index and the
 * display card built from TradeUtil, and every price, sequence and tick getter of the base
 * interface returns 0.
 */
using MaGuPacketLib.Enum;
//using PublicEnumNS;
using MaGuPacketLib.PktStruct;
using MaGuPacketLib;

namespace Trade
{
    public class TradeDataRegistSelect : TradeDataBase
    {
        /// <summary>
        /// Stored as a ushort, so slot indexes range from 0 to 65535.
        /// </summary>
        private ushort _slotIndex;
        private uint _cardIndex;
        private PlayerCard _playerCard;
        
        public TradeDataRegistSelect()
        {
            _slotIndex = 0;
            _cardIndex = 0;
            _playerCard = TradeUtil.GetFakeCardForTrade((int)_cardIndex);
        }
        public TradeDataRegistSelect(ushort pSlotIndex, uint pCardIndex)
        {
            _slotIndex = pSlotIndex;
            _cardIndex = pCardIndex;
            _playerCard = TradeUtil.GetFakeCardForTrade((int)_cardIndex);
        }

        public ushort SlotIndex
        {
            get
            {  
                return _slotIndex;
            }
        }
        public uint CardIndex
        {
            get
            {
                return _cardIndex;
            }
        }
        public PlayerCard PlayerCard
        {
            get
            {
                return _playerCard;
            }
        }

        /// <summary>
        /// Zeroes the slot and card index but keeps the display card, so GetPlayerCard still
        /// returns the card made for the earlier index.
        /// </summary>
        public void Clear()
        {
            _slotIndex = 0;
            _cardIndex = 0;
        }

        public override uint GetCardIndex()
        {
            return CardIndex;
        }
        public override PlayerCard GetPlayerCard()
        {
            return PlayerCard;
        }

        public override uint GetPrice()
        {
            return 0;
        }

        public override uint GetSeqID()
        {
            return 0;
        }
        public override uint GetRegTick()
        {
            return 0;
        }

        public override uint GetMSRP()
        {
            return 0;
        }
    }
}
