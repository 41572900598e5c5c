/*
 * Confirmation dialog for wiping saved data. Yes closes the view named "SettingView" and this
 * dialog, calls PlayerPrefsTool.ClearAllData, and then loads the scene that
 * PlayerPrefsTool.SceneID reports after the clear. No and the close button only close this dialog.
 */
using UnityEngine;

public class QuestDataView : ViewBase
{
    private UIButton btnYes;
    private UIButton btnNo;
    private UIButton btnClose;

    protected override void InitView()
    {
        base.InitView();

        btnClose = transform.Find("btnClose").GetComponent<UIButton>();
        btnYes = transform.Find("GroupButton/btnYES").GetComponent<UIButton>();
        btnNo = transform.Find("GroupButton/btnNO").GetComponent<UIButton>();

        // Click handlers are attached once here rather than in OnRegisterEvent, so OnCancelEvent
        // leaves them in place across openings.
        btnYes.onClick.Add(new EventDelegate(OnBtnYesClick));
        btnNo.onClick.Add(new EventDelegate(OnBtnNoClick));
        btnClose.onClick.Add(new EventDelegate(OnBtnNoClick));
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
    }

    private void OnBtnYesClick()
    {
        SingletonSelf<ViewManager>.GetSingleton().CloseView("SettingView");
        OnBtnNoClick();
        PlayerPrefsTool.ClearAllData();
        GameManager.Instance.GoToScene(PlayerPrefsTool.SceneID);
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
        return "QuestDataView";
    }
}
