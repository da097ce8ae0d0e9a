using System.Collections.Generic;

namespace ListExtensions
{
	public static class ListExtensionMethods
	{
		// 리스트를 count 번 섞는다 (룰렛의 가짜 카드 순서)
		public static void Shuffle<T>(this List<T> list, int count)
		{
			for (int n = 0; n < count; n++)
			{
				for (int i = list.Count - 1; i > 0; i--)
				{
					int j = UnityEngine.Random.Range(0, i + 1);
					T temp = list[i];
					list[i] = list[j];
					list[j] = temp;
				}
			}
		}
	}
}
