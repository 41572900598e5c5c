/*
 * Shows a short toast: ShowTips plays an error sound, opens the shared TipsView and sets its text,
 * and a coroutine closes the view after 1.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TipsView : ViewBase
{
    UILabel label_prompt;

    protected override void Awake()
    {
        base.Awake();
        IsMutex = false;
    }

    public static void ShowTips(string text)
    {
        PlaySoundManager.Instance.PlayAudio("error_Tips", 1f);
        TipsView tv = SingletonSelf<ViewManager>.GetSingleton().OpenView<TipsView>("TipsView");
        tv.Show(text);
    }

    protected override void InitView()
    {
        base.InitView();
        label_prompt = transform.Find("Label").GetComponent<UILabel>();
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
    }

    public override void OnOpen()
    {
        base.OnOpen();
        OnRefresh();
    }

    void OnRefresh()
    {
    }

    public void Show(string text)
    {
        label_prompt.text = text;
        // Restarting by name means a new tip during an old one resets the timer, so the view
        // closes 1.2 seconds after the latest tip; stopping by name works only because the
        // coroutine is also started by name.
        StopCoroutine("DelayMiss");
        StartCoroutine("DelayMiss");
    }
    IEnumerator DelayMiss()
    {
        yield return new WaitForSeconds(1.2f);
        SingletonSelf<ViewManager>.GetSingleton().CloseView("TipsView");
    }

    public override string GetViewName()
    {
        return "TipsView";
    }

}
