using UnityEngine;

// 게임 스크립트의 바탕 MonoBehaviour
public class UnityBehaviour : MonoBehaviour
{
}
