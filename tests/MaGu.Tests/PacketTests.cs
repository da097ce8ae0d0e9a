/*
 * Exercises the packet library directly, without running the game. It covers request URL building
 * and JSON bodies, response text read into WebRes types including nested card lists, key-and-seed
 * encrypted round trips, and error codes carried inside exception text.
 */
using System;
using System.Collections.Generic;
using MaGuPacketLib;
using MaGuPacketLib.WebRes;
using PacketLib;
using Xunit;

// 엔진이 하나뿐이라 (정적 상태, 현재 폴더) 테스트는 하나씩 돈다
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PacketTests
{
    // 요청 패킷의 내용이 JSON 으로, 응답 글이 WebRes* 로 (중첩된 PktStruct 목록까지)
    [Fact]
    public void RequestContentAndResponseTextTravelAsJson()
    {
        // The URL is the base plus the request name and .aspx, as the next assertion shows; this
        // test only builds the string and sends nothing.
        UrlData.BaseURL = "http://127.0.0.1:1";
        WebReqLoginCayenne req = new WebReqLoginCayenne();
        req.m_Content.Id = "slugger";
        req.m_Content.Pwd = "pw";
        Assert.Equal("http://127.0.0.1:1/CayenneLogin.aspx", req.URL);

        PacketMethods methods = new PacketMethods();
        // Passing a null key and seed gives plain JSON, so field names and values stay readable in
        // the body.
        string body = methods.Serialize(null, null, req.GetContentObject());
        Assert.Contains("\"Id\":\"slugger\"", body);

        string text = "{\"nResultCode\":0,\"m_needtoClear\":true,\"m_cardCount\":2,"
            + "\"m_cards\":[{\"m_index\":1101,\"m_slotIdx\":3,\"m_UID\":77},{\"m_index\":2202,\"m_slotIdx\":4,\"m_UID\":78}]}";
        WebResCardList res = methods.DeSerialize<WebResCardList>(null, null, text);
        Assert.Equal(ErrorCode.Success, res.nResultCode);
        Assert.Equal(2, res.m_cards.Count);
        // Index 1 is the second card of the reply. The literals are typed as uint and ushort so
        // that Assert.Equal compares like types.
        Assert.Equal(2202u, res.m_cards[1].m_index);
        Assert.Equal((ushort)4, res.m_cards[1].m_slotIdx);
    }

    // 키/시드로 암호화한 글은 같은 키/시드로만 풀린다
    [Fact]
    public void EncryptedPacketNeedsTheSameKeyAndSeed()
    {
        PacketMethods methods = new PacketMethods();
        byte[] key = { 9, 8, 7, 6 }, seed = { 1, 2, 3 };
        MaGuPacketLib.Content.ReqLoginCayenne content = new MaGuPacketLib.Content.ReqLoginCayenne { Id = "ace", Pwd = "secret" };

        string wire = methods.Serialize(key, seed, content);
        Assert.DoesNotContain("secret", wire);
        Assert.Equal("secret", methods.DeSerialize<MaGuPacketLib.Content.ReqLoginCayenne>(key, seed, wire).Pwd);
        // A different one-byte key makes DeSerialize return null instead of throwing, which is
        // what the assertion relies on.
        Assert.Null(methods.DeSerialize<MaGuPacketLib.Content.ReqLoginCayenne>(new byte[] { 1 }, seed, wire));
    }

    // 서버 오류 코드는 예외 글에 실려 다시 꺼내지고, 알 수 없는 예외는 E_UnKnown
    [Fact]
    public void ErrorCodeTravelsInExceptionAndUnknownIsUnknown()
    {
        // The code and the formatted message ride in the exception text, and extractCode reads the
        // code back. Text without a code, or a null exception, gives E_UnKnown.
        Exception e = ResInfo.newInvalidOperationException(ResInfo.E_Session, "session {0}", 7);
        Assert.Equal(ResInfo.E_Session, ResInfo.extractCode(e));
        Assert.Equal(ResInfo.E_InvalidCrc, ResInfo.extractCode(ResInfo.newInvalidOperationException(ResInfo.E_InvalidCrc)));
        Assert.Equal(ResInfo.E_UnKnown, ResInfo.extractCode(new InvalidOperationException("not json")));
        Assert.Equal(ResInfo.E_UnKnown, ResInfo.extractCode(null));
    }
}
