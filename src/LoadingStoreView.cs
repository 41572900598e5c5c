/*
 * Opens as a non-mutex view that closes itself through ViewManager 60 seconds after being shown.
 */
using DG.Tweening;

using LocalModels.Bean;

using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class LoadingStoreView : ViewBase
{
    protected override void Awake()
    {
        base.Awake();
        IsMutex = false;
    }
    protected override void InitView()
    {
        base.InitView();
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
        Show();
    }

    void OnRefresh()
    {

    }
    public void Show()
    {
        // Stopping DelayMiss by name before starting it again means each call to Show restarts the
        // 60-second countdown instead of running a second timer.
        StopCoroutine("DelayMiss");
        StartCoroutine("DelayMiss");
    }
    IEnumerator DelayMiss()
    {
        yield return new WaitForSeconds(60);

        SingletonSelf<ViewManager>.GetSingleton().CloseView("LoadingStoreView");
    }
    public override string GetViewName()
    {
        return "LoadingStoreView";
    }
}
