/*
 * Generates pseudo-random numbers: seedMT fills a 625-word state table, randomMT tempers the next
 * stored word with shifts and masks, and ace_random scales that word into an inclusive integer
 * range.
 */
using UnityEngine;

public partial class AceRand
{
	private uint mt_seed;

	private uint MTKEY = 2567483615u;

	private uint[] mt_state = new uint[625];

	private volatile int mt_left = -1;

	private double divfactor = 4.294967296E+09;

	private uint hiBit(uint u)
	{
		return u & 0x80000000u;
	}

	private uint loBit(uint u)
	{
		return u & 1u;
	}

	private uint loBits(uint u)
	{
		return u & 0x7FFFFFFFu;
	}

	private uint mixBits(uint u, uint v)
	{
		return hiBit(u) | loBits(v);
	}

	private uint randomMT()
	{
		uint num = 0u;
		if ((mt_left = mt_left - 1) < 0)
		{
			return reloadMT();
		}
		num = mt_state[624 - mt_left];
		num ^= num >> 11;
		num ^= (num << 7) & 0x9D2C5680u;
		num ^= (num << 15) & 0xEFC60000u;
		return num ^ (num >> 18);
	}

	public void seedMT(uint seed)
	{
		mt_left = 0;
		mt_seed = seed;
		uint num = (mt_seed | 1u) & 0xFFFFFFFFu;
		mt_state[0] = num;
		for (int num2 = 623; num2 >= 0; num2--)
		{
			mt_state[624 - num2] = (num = (num * 69069) & 0xFFFFFFFFu);
		}
	}

	public uint ace_random(uint low, uint high)
	{
		if (low>high)
		{
			return low;
		}
		// Dividing by 2^32 keeps the result within low..high; for low 1, high 6 the product runs
		// from 0 to just under 6, truncates to 0..5, and gives 1..6.
		return (uint)((low) + (uint)(((high) - (low) + 1.0) * randomMT() / divfactor));
	}
}
