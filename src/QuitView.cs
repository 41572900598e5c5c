/*
 * Quit confirmation dialog: Yes exits the application and No closes the dialog.
 */
using UnityEngine;

public class QuitView : ViewBase
{
    private UIButton btnYes;
    private UIButton btnNo;

    protected override void InitView()
    {
        base.InitView();

        btnYes = transform.Find("GroupButton/btnYes").GetComponent<UIButton>();
        btnNo = transform.Find("GroupButton/btnNo").GetComponent<UIButton>();
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        // Handlers are added on every OnRegisterEvent, and OnCancelEvent does not clear them.
        btnYes.onClick.Add(new EventDelegate(OnBtnYesClick));
        btnNo.onClick.Add(new EventDelegate(OnBtnNoClick));
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
    }

    /// <summary>
    /// Application.Quit is ignored when running inside the Unity editor.
    /// </summary>
    private void OnBtnYesClick()
    {
        //退出游戏
        Application.Quit();
    }

    private void OnBtnNoClick()
    {
        OnClose();
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }

    public override string GetViewName()
    {
        return "QuitView";
    }
}
