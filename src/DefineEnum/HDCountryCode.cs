using UnityEngine;

namespace DefineEnum
{
    /// <summary>
    /// MAX is 8 and counts None, so the real codes run from 1 to 7.
    /// </summary>
    public enum HDCountryCode
    {
        None,
        US,     // 미국
        FR,     // 프랑스
        ES,     // 스페인
        KR,     // 한국
        JP,     // 일본
        CN,     // 중국
        TW,     // 대만
        MAX,
    };
}
