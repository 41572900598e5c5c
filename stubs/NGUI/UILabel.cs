// Stand-in for NGUI's UILabel: a widget that shows text. The text is kept for the game and the host
// to read; nothing is drawn.
public class UILabel : UIWidget
{
    public string text = "";
}
