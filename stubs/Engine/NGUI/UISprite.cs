// Stand-in for NGUI: a sprite from an atlas, by name.
public class UISprite : UIWidget
{
	public string spriteName;
	public float fillAmount = 1f;
}
