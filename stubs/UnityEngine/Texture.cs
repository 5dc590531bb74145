// Stand-in for Unity's Texture: a blank picture.
namespace UnityEngine
{
	public class Texture : Object
	{
	}
}
