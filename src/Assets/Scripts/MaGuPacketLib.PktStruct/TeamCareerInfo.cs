/*
 * Keeps season and running-total counters in one value struct, with methods that zero either every
 * field or chosen groups, and an operator that gives per-counter differences between two
 * snapshots. Because it is a struct, these methods change the instance they are called on. Calling
 * one on a copy, such as a value read from a property or list indexer, leaves the original
 * unchanged. mBaseTeam, mClass, mEmblem, mLeagueEmblem and mTotalLeaguePoint are zeroed only by
 * clear().
 */
using System;

namespace MaGuPacketLib.PktStruct
{
    public struct TEAM_CAREER_INFO
    {
        public byte mBaseTeam;
        public byte mClass;
        public byte mEmblem;
        public byte mLeagueEmblem;
        public uint mSeasonNo;
        public uint mLeaguePoint;
        public uint mTotalLeaguePoint;
        public ushort mSeasonGame;
        public ushort mSeasonWin;
        public uint mSeasonHit;
        public uint mSeasonTPA;
        public uint mSeasonHR;
        public uint mSeasonER;
        public uint mSeasonIP;
        public uint mTotalGame;
        public uint mTotalWin;
        public uint mTotalHit;
        public uint mTotalTPA;
        public uint mTotalHR;
        public uint mTotalER;
        public uint mTotalIP;
        public uint mTotalSO;
        public uint mTotalRun;
        public uint mTotalSB;
        public uint mTotalSave;
        public ushort mStreak;
        public ushort mTotalMaxStreak;
        public byte mHRRaceCount;
        public ushort mHRRaceDistance;
        public ushort mHRRaceScore;
        public byte mPitcherRotation;
        public ushort mGiveUp;
        public byte mSeasonGiveUp;
        public byte mPitcherRotation2;
        public byte mPitcherRotation3;

        public void clear()
        {
            // Assigning a fresh default value zeroes every field in one step, so any field added
            // to the struct is cleared here too.
            this = new TEAM_CAREER_INFO();
        }

        /// <summary>
        /// Pitcher rotations are always zeroed. A true bKeepLadder skips the season group (season
        /// number, league points and season stats), and a true bSeasonOnly returns before the
        /// totals. For example, (true, true) clears only the rotations, and (false, false) clears
        /// everything except the team, class, emblem and total league point fields.
        /// </summary>
        public void resetRecord(bool bSeasonOnly, bool bKeepLadder = false)
        {
            mPitcherRotation = 0;
            mPitcherRotation2 = 0;
            mPitcherRotation3 = 0;
            if (!bKeepLadder)
            {
                mSeasonNo = 0U;
                mLeaguePoint = 0U;
                mSeasonGame = mSeasonWin = 0;
                mSeasonHit = mSeasonTPA = mSeasonHR = mSeasonER = mSeasonIP = 0U;
                mSeasonGiveUp = 0;
            }
            if (bSeasonOnly)
                return;
            mTotalGame = mTotalWin = 0U;
            mTotalHit = mTotalTPA = mTotalHR = mTotalER = mTotalIP = 0U;
            mStreak = mTotalMaxStreak = 0;
            mHRRaceCount = 0;
            mHRRaceDistance = mHRRaceScore = 0;
            mGiveUp = 0;
            mTotalSB = mTotalRun = mTotalSO = mTotalSave = 0U;
        }

        /// <summary>
        /// The season give-up count is always zeroed; the running mGiveUp is zeroed only when
        /// bSeasonOnly is false.
        /// </summary>
        public void resetGiveup(bool bSeasonOnly)
        {
            mSeasonGiveUp = 0;
            if (bSeasonOnly)
                return;
            mGiveUp = 0;
        }

        /// <summary>
        /// Fills only the listed season and total counters, so season number, league points,
        /// streaks, rotations and the other fields of the result stay zero. The two ushort fields
        /// are subtracted as int and passed to Convert.ToUInt16, which throws OverflowException
        /// when the right value is larger (5 - 7 = -2). The uint fields instead wrap in an
        /// unchecked context, so 3 - 5 gives 4294967294.
        /// </summary>
        public static TEAM_CAREER_INFO operator -(TEAM_CAREER_INFO l, TEAM_CAREER_INFO r) {
            return new TEAM_CAREER_INFO { mSeasonGame = Convert.ToUInt16(l.mSeasonGame - r.mSeasonGame), mSeasonWin = Convert.ToUInt16(l.mSeasonWin - r.mSeasonWin), mSeasonHit = (l.mSeasonHit - r.mSeasonHit), mSeasonTPA = (l.mSeasonTPA - r.mSeasonTPA), mSeasonHR = (l.mSeasonHR - r.mSeasonHR), mSeasonER = (l.mSeasonER - r.mSeasonER), mSeasonIP = (l.mSeasonIP - r.mSeasonIP), mTotalGame = (l.mTotalGame - r.mTotalGame), mTotalWin = (l.mTotalWin - r.mTotalWin), mTotalHit = (l.mTotalHit - r.mTotalHit), mTotalTPA = (l.mTotalTPA - r.mTotalTPA), mTotalHR = (l.mTotalHR - r.mTotalHR), mTotalER = (l.mTotalER - r.mTotalER), mTotalIP = (l.mTotalIP - r.mTotalIP), mTotalSB = (l.mTotalSB - r.mTotalSB), mTotalRun = (l.mTotalRun - r.mTotalRun), mTotalSO = (l.mTotalSO - r.mTotalSO), mTotalSave = (l.mTotalSave - r.mTotalSave) };
        }
    }
}
