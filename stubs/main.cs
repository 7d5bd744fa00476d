// Stand-in for the ad service's banner: it only keeps whether the banner shows and logs it.
using UnityEngine;

public class main
{
    public static bool bannerShown;

    public static void Showbanner()
    {
        bannerShown = true;
        Debug.Log("banner shown");
    }

    public static void Removebanner()
    {
        bannerShown = false;
        Debug.Log("banner removed");
    }
}
