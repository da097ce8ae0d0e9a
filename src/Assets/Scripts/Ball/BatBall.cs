// 배트에 맞는 공 (InGame_Ball/Prefab/BatBall): DerbyManager 가 불러 들고만 있다
public class BatBall : UnityBehaviour
{
}
