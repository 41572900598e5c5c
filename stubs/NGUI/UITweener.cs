// Stand-in for NGUI's UITweener: an animation between two states. Nothing is animated: playing
// finishes at once; tweenFactor tells where it stands (0 at the beginning, 1 at the end).
using UnityEngine;

public class UITweener : MonoBehaviour
{
    public int tweenGroup;

    public float tweenFactor { get; private set; }

    public void ResetToBeginning()
    {
        tweenFactor = 0f;
    }

    public void PlayForward()
    {
        tweenFactor = 1f;
    }

    public void PlayReverse()
    {
        tweenFactor = 0f;
    }
}
