/*
 * Tracks the fixed guide steps, ids 1 to 9, and which one is running. StartGuide makes any known
 * step the running one, without checking IsPlay and replacing any step already running. CloseGuide
 * marks the step as played and clears the running id only if it was that step.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 新手引导：同一时间最多一步在进行，结束后记为已播放。
/// </summary>
public class GuideView : MonoBehaviour
{
    private const int GuideCount = 9;
    public List<UserGuide> listUserGuide = new List<UserGuide>();
    private int nowGuideID;

    /// <summary>
    /// The running guide step, 0 when none.
    /// </summary>
    public int NowGuideID
    {
        get { return nowGuideID; }
    }

    void Awake()
    {
        for (int i = 1; i <= GuideCount; i++)
        {
            UserGuide guide = new UserGuide();
            guide.id = i;
            guide.name = "Guide" + i;
            listUserGuide.Add(guide);
        }
    }

    /// <summary>
    /// Null for an unknown id.
    /// </summary>
    public UserGuide GetUserGuide(int id)
    {
        return listUserGuide.Find(it => it.id == id);
    }

    public void StartGuide(int id)
    {
        if (GetUserGuide(id) == null)
            return;
        nowGuideID = id;
    }

    public void CloseGuide(int id)
    {
        UserGuide guide = GetUserGuide(id);
        if (guide != null)
            guide.IsPlay = true;
        if (nowGuideID == id)
            nowGuideID = 0;
    }
}
