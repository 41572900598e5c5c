using System.Collections;
using UnityEngine;

/// <summary>
/// 获得货币时的飞入动画
/// </summary>
public class AddCurrencyTween : MonoBehaviour
{
    public enum Currency
    {
        Gold,
        Diamond,
    }

    /// <summary>
    /// Shows the currency's icons at the panel depth and plays their tweens from the start; hides
    /// again a second later.
    /// </summary>
    public void Show(Currency currency, int depth)
    {
        gameObject.SetActive(true);
        // Drawn at that depth when the effect has its own panel.
        if (GetComponent<UIPanel>() != null)
            GetComponent<UIPanel>().depth = depth;
        foreach (UISprite sprite in GetComponentsInChildren<UISprite>(true))
            sprite.spriteName = currency == Currency.Gold ? GameConfigSelf.GoldIconName : GameConfigSelf.DiamondsIconName;
        foreach (UITweener tween in GetComponentsInChildren<UITweener>(true))
        {
            tween.ResetToBeginning();
            tween.PlayForward();
        }
        StopCoroutine("Hide");
        StartCoroutine("Hide");
    }

    IEnumerator Hide()
    {
        yield return new WaitForSeconds(1);
        gameObject.SetActive(false);
    }
}
