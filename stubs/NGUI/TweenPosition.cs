// Stand-in for NGUI's TweenPosition: a UITweener that animates nothing.
public class TweenPosition : UITweener
{
}
