/*
 * Switches this object's tk2dSprite to the named sprite, looking up the component on every call.
 */
using System;
using UnityEngine;

[Serializable]
public class VinyetaSimple : MonoBehaviour
{
	public tk2dSprite sprite;
	
	public virtual void spriteReceiver(string nomSprite)
	{
		sprite = (tk2dSprite) GetComponent("tk2dSprite");
		sprite.spriteId = sprite.GetSpriteIdByName(nomSprite);
	}
}
