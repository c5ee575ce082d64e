// Stand-in for NGUI's sprite widget and atlas: a sprite is known by its name and the atlas
// and material it draws from; nothing is drawn.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public UIAtlas atlas;
	public Material material;
}

public class UIAtlas : MonoBehaviour
{
}
