// Stand-in for NGUI's TweenAlpha (the UI toolkit is not available here): a UITweener that animates
// nothing.
public class TweenAlpha : UITweener
{
}
