// Stand-in for NGUI's UIScrollBar: a progress bar showing a scroll position.
public class UIScrollBar : UIProgressBar
{
}
