public partial class AceRand
{
	// 메르센 트위스터 (MT19937) 상태 다시 채우기.
	// 상태 블록은 mt_state[1..624] (seedMT 가 채우는 자리), 첫 값을 돌려주고 나머지 623 개는 randomMT 가 읽음
	private uint reloadMT()
	{
		const int N = 624, M = 397;
		const uint K = 0x9908B0DFu;

		if (mt_left < -1)
		{
			seedMT(4357u);
		}

		mt_left = N - 1;

		for (int i = 0; i < N; i++)
		{
			uint s0 = mt_state[1 + i];
			uint s1 = mt_state[1 + (i + 1) % N];
			mt_state[1 + i] = mt_state[1 + (i + M) % N] ^ (mixBits(s0, s1) >> 1) ^ ((loBit(s1) != 0) ? K : 0u);
		}

		uint num = mt_state[1];
		num ^= num >> 11;
		num ^= (num << 7) & 0x9D2C5680u;
		num ^= (num << 15) & 0xEFC60000u;
		return num ^ (num >> 18);
	}
}
