// Stand-in for NGUI's UISlider: a progress bar that input could drag; keeps its value.
public class UISlider : UIProgressBar
{
}
