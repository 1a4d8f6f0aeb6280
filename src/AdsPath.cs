/*
 * Lists the ad placements as an enum and defines a serializable record that pairs one placement
 * with three target strings, each marshalled as a fixed 256-character inline buffer.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public enum ADS_Type
{
    Lobby_Video = 0,
    Lobby_OfferWall,
    Shop_Video,
    ItemShop_Video,
    Revive_Video,
    PlayEnd_Interstitial,
    GameEnd_Banner,

    /// <summary>
    /// Sits after the seven real entries, so its value, 7, serves as their count.
    /// </summary>
    Max,
}

[Serializable]
public struct AdsInfoStruct
{
    public ADS_Type AdsType;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
    public string Patch1_Target;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
    public string Patch2_Target;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
    public string Patch3_Target;
}
