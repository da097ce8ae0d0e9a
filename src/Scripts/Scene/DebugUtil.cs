using UnityEngine;

// 개발용 로그 (ShopScene 의 구매 결과 로그)
public static class DebugUtil
{
    public static void LogWarning(string message)
    {
        Debug.LogWarning(message);
    }
}
