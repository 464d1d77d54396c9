/*
 * Plays a full-screen intro movie at most once between init calls, tracked in static flags.
 */
using UnityEngine;
using Color = UnityEngine.Color;
using Card2pb;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

class UtilityMove
{

    static bool isFirst = false;
    static bool isMove = false;
    static string saveMoviePath = string.Empty;

    static AssetBundle assetBundle=null;
    /// <summary>
    /// ページ遷移切り替え用初期化
    /// </summary>
    public static void init(bool isPrologue = false)
    {
        // Arms the next playMovie; only a prologue call also clears isMove, so without one a movie
        // already played is not shown again.
        isFirst = true;

        if (isPrologue)
        {
            isMove = false;
        }
    }

    internal static IEnumerator playMovie(string p)
    {
        // Runs only when armed and not yet played; input cancels the movie, and both flags flip
        // one frame later.
        if (isFirst == true && isMove == false)
        {
			string trackStr = new System.Diagnostics.StackTrace().ToString();
            Debug.Log("Video_ja" + trackStr);
            bool ok =Handheld.PlayFullScreenMovie("Video_ja.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
            Debug.Log("play movie:" + ok);
            yield return 0;
            isMove = true;
            isFirst = false;
        }

    }


}
