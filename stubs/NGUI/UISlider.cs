// Stands in for NGUI 3's UISlider: a progress bar the player can drag.
public class UISlider : UIProgressBar
{
}
