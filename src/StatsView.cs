/*
 * Shows per-second and total gold earnings in a panel that OnOpen and OnClose switch on and off
 * directly, not through a view manager. Button handlers are wired once in Awake and cleared in
 * OnDestroy. The two event listeners live only between OnOpen and OnClose, and OnDestroy removes
 * them again in case the panel is destroyed while open.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class StatsView : MonoBehaviour
{
    UIButton btnRunWay;
    UIButton btnAddRunWay;
    UILabel lblEarningsSec;
    UILabel lblTotalEarnings;

    /// <summary>
    /// Setup runs once here, so the button handlers are attached even before the first OnOpen.
    /// </summary>
    void Awake()
    {
        InitView();
        OnRegisterEvent();
    }

    protected void InitView()
    {
        btnRunWay = transform.Find("GroupEquipments/btnRunWay").GetComponent<UIButton>();
        btnAddRunWay = transform.Find("GroupEquipments/btnAddRunWay").GetComponent<UIButton>();
        lblEarningsSec = transform.Find("GroupEarning/PerSec/lblGoldValue").GetComponent<UILabel>();
        lblTotalEarnings = transform.Find("GroupEarning/Total/lblGoldValue").GetComponent<UILabel>();
    }

    public void OnRegisterEvent()
    {
        btnRunWay.onClick.Add(new EventDelegate(OnBtnRunWayClick));
        btnAddRunWay.onClick.Add(new EventDelegate(OnBtnAddRunWayClick));
    }

    public void OnCancelEvent()
    {
        btnRunWay.onClick.Clear();
        btnAddRunWay.onClick.Clear();
    }

    public void OnOpen()
    {
        gameObject.SetActive(true);
        // Added on every open, so every OnOpen needs a matching OnClose; OnDestroy removes them too.
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnScendGoldChange, OnScendGoldChange);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnTotalEarningsChange, OnTotalEarningsChange);
        // The labels are filled from PlayerInfo on open because change events only arrive while
        // listening.
        lblEarningsSec.text = ViewTools.GoldToString(SingletonSelf<PlayerInfo>.GetSingleton().ScendGold);
        lblTotalEarnings.text = ViewTools.GoldToString(SingletonSelf<PlayerInfo>.GetSingleton().TotalEarnings);
    }

    void OnBtnRunWayClick()
    {

    }

    void OnBtnAddRunWayClick()
    {

    }

    /// <summary>
    /// Expects an already formatted string, unlike OnTotalEarningsChange, which takes a double and
    /// formats it itself.
    /// </summary>
    void OnScendGoldChange(System.Object value)
    {
        lblEarningsSec.text = (string)value;
    }

     void OnTotalEarningsChange(System.Object value)
    {
        double totalEarnings = (double)value;
        lblTotalEarnings.text = ViewTools.GoldToString(totalEarnings);
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnScendGoldChange, OnScendGoldChange);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnTotalEarningsChange, OnTotalEarningsChange);
    }

    void OnDestroy()
    {
        OnCancelEvent();
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnScendGoldChange, OnScendGoldChange);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnTotalEarningsChange, OnTotalEarningsChange);
    }

}
