// Stand-in for NGUI's TweenPosition (the UI toolkit is not available here): a UITweener that animates
// nothing.
public class TweenPosition : UITweener
{
}
