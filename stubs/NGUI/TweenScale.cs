// Stand-in for NGUI's TweenScale (the UI toolkit is not available here): a UITweener that animates
// nothing.
public class TweenScale : UITweener
{
}
