/*
 * Makes a tk2d sprite act as a toggle button: mouse enter, exit and down swap sprites by name
 * based on clickedBool, and clicks forward this object's name to panelGO's ClicksController. Start
 * must run first, because it fetches the sprite and sound object the handlers use.
 */
using UnityEngine;
[System.Serializable] 
public class ClickSimple : MonoBehaviour {

	public GameObject panelGO;
	public string spriteOverNombre;	
	public string spriteOutNombre;	
	public string spriteClickedNombre;	
	public string spriteOutClickedNombre;	
	/// <summary>
	/// Gates every mouse-driven sprite swap and the hover sound.
	/// </summary>
	public bool rollsBool;	
	public bool clicable;
	public bool clickedBool;
	public tk2dSprite sprite;
	
	public GameObject clickSound;
	
	public void Start () {
		clickSound=GameObject.Find("rolloverSo");
		clicable=true;
		sprite=(tk2dSprite)GetComponent("tk2dSprite");
		if(rollsBool){
			if(clickedBool){
				sprite.spriteId=sprite.GetSpriteIdByName(spriteOutClickedNombre);
			}else{
				sprite.spriteId=sprite.GetSpriteIdByName(spriteOutNombre);
			}
		}
	}
	
	public void OnMouseDown () {
        
		// The toggle runs before forwarding, so clickedBool is already flipped when clickGestor is
		// called.
		if(rollsBool){
			if(clickedBool){
				sprite.spriteId=sprite.GetSpriteIdByName(spriteOutNombre);
				clickedBool=false;
			}else{
				clickedBool=true;
				sprite.spriteId=sprite.GetSpriteIdByName(spriteOutClickedNombre);
			}
		}
		// Forwarding depends only on clicable, so it still fires when rollsBool is false.
		if(clicable)((ClicksController)panelGO.GetComponent(typeof(ClicksController))).clickGestor(this.gameObject.name);
		
	}
	
	public void OnMouseEnter () {
		if(rollsBool){
			((SoundGestor)clickSound.GetComponent(typeof(SoundGestor))).Playejar();
	        if(clickedBool){
				sprite.spriteId=sprite.GetSpriteIdByName(spriteClickedNombre);
			}else{
				sprite.spriteId=sprite.GetSpriteIdByName(spriteOverNombre);
			}
		}
	}
	public void OnMouseExit () {
		if(rollsBool){
			if(clickedBool){
				sprite.spriteId=sprite.GetSpriteIdByName(spriteOutClickedNombre);
			}else{
				sprite.spriteId=sprite.GetSpriteIdByName(spriteOutNombre);
			}
	    }
	}


	/// <summary>
	/// Leaves the current sprite and clickedBool unchanged.
	/// </summary>
	public void deactivateButt () {
		rollsBool=false;	
		clicable=false;
	}
	
	public void activateButt () {
		rollsBool=true;	
		clicable=true;
	}

	/// <summary>
	/// Sets state directly, ignoring rollsBool.
	/// </summary>
	public void changeGraficaFalse () {

		sprite.spriteId=sprite.GetSpriteIdByName(spriteOutNombre);
		clickedBool=false;
		
	}
	
	public void changeGraficaTrue () {

		sprite.spriteId=sprite.GetSpriteIdByName(spriteOutClickedNombre);
		clickedBool=true;
		
	}

}
