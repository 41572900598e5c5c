/*
 * One turntable slot: Init caches its icon and label, and RefreshItem stores the TurntableData and
 * shows its icon and name. stopAngleMin and stopAngleMax are public and are not set here.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class TurntableRewardItem:ItemBase{
    private UISprite picIcon;
    private UILabel lblName;
    /// <summary>
    /// 停止角度
    /// </summary>
    public float stopAngleMin;
    
    /// <summary>
    /// 停止角度
    /// </summary>
    public float stopAngleMax;

    protected override void Init()
    {
        base.Init();
        picIcon = transform.Find("picItemIcon").GetComponent<UISprite>();
        lblName = transform.Find("lblItemNum").GetComponent<UILabel>();
    }

    private TurntableData data;
    public TurntableData Data
    {
        get { return data; }
        set { data = value; }
    }

    public void RefreshItem(TurntableData data)
    {
        Data = data;
        picIcon.spriteName = data.Data.icon;
        lblName.text = data.Data.name;
    }
}
