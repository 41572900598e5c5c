// Stand-in for NGUI's TweenScale: a UITweener that animates nothing.
public class TweenScale : UITweener
{
}
