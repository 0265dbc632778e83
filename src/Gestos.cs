/*
 * Turns a mouse press or touches on the TouchZone sprite into one-frame swipe flags for up, down,
 * left and right. Each Update clears the four public flags, casts rays from the pointer positions
 * and tracks a hold: the first hit on TouchZone fixes the entry point, and later hits move the
 * exit point. The dominant axis of exit minus entry picks the direction. It is reported once on a
 * release within 0.5 seconds, or every frame while a press lasts past 0.5 seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class Gestos : MonoBehaviour {
	private tk2dSprite touch_zone;
	private Camera touch_camara;
	private List<Ray> rayos;
	private bool escuchando;
	private bool hay_click;
	private Vector2 punto_entrada;
	private Vector2 punto_salida;
	private bool manteniendo;
	private bool forzado;
	private float timeout_manteniendo;
	
	//SALIDAS
	public bool touch_derecha;
	public bool touch_izquierda;
	public bool touch_arriba;
	public bool touch_abajo;

	// Use this for initialization
	void Start () {
		// Start needs a GameObject named TouchZone with a tk2dSprite, which is then scaled
		// twentyfold and made fully transparent.
		touch_zone = (tk2dSprite) GameObject.Find("TouchZone").GetComponent("tk2dSprite");
		touch_camara = Camera.main;
		touch_zone.scale = new Vector3(20f, 20f, 20f);
		touch_zone.color = new Color(1f, 1f, 1f, 0f);
		
		escuchando = true;
		manteniendo = false;
		forzado = false;
		timeout_manteniendo = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		hay_click = false;
		touch_abajo = false;
		touch_arriba = false;
		touch_derecha = false;
		touch_izquierda = false;
		
		if (escuchando) {
			if(Input.GetMouseButton(0))
			{
				rayos = new List<Ray>();
				rayos.Add(touch_camara.ScreenPointToRay(Input.mousePosition));
				hay_click = true;
			}
			// When touches exist, their rays replace the mouse ray built above, and every touch is
			// tested; the last one to hit TouchZone sets the exit point.
			if (Input.touchCount > 0) {
				rayos = new List<Ray>();
				for (int i=0; i<Input.touchCount; i++)
				{
					rayos.Add(touch_camara.ScreenPointToRay(Input.GetTouch(i).position));
				}
				hay_click = true;
			}
		}
		
		if (manteniendo) {
			timeout_manteniendo += Time.deltaTime;
			// The timer keeps growing during the hold, so forzado is set again every frame after
			// 0.5 seconds even though it is cleared once a direction is reported.
			if (timeout_manteniendo > 0.5f) {
				forzado = true;
			}
		}
		
		if (hay_click) {
			RaycastHit hit;
			
			// Only colliders on layer 8 are tested.
			int layerMask = 1 << 8;
			
			for (int i=0; i<rayos.Count; i++) { 
			if (Physics.Raycast(rayos[i], out hit, Mathf.Infinity, layerMask) )
			{
				GameObject v = hit.collider.gameObject;
				
				if (v.name == "TouchZone") {
					if (!manteniendo) {
						// A new press starts its exit point, hold timer and forzado afresh.
						manteniendo = true;
						punto_entrada = new Vector2(hit.point.x, hit.point.y);
						punto_salida = punto_entrada;
						timeout_manteniendo = 0f;
						forzado = false;
					}
					else {
						punto_salida = new Vector2(hit.point.x, hit.point.y);
					}
				}
				
			}
			}
			
			if (forzado) {
				//cuando llegamos aquí hemos detectado 0.5" manteniendo
				float area_x = punto_salida.x - punto_entrada.x;
				float area_y = punto_salida.y - punto_entrada.y;
				
				// Ties and presses with no movement take the vertical branch, and with no movement
				// exit.y is not below entry.y, so touch_arriba is set. Example: entry (0,0) and
				// exit (3,-1) give |3| > |-1|, so touch_derecha is set.
				if (Mathf.Abs(area_x) > Mathf.Abs(area_y)) {
					if (punto_salida.x < punto_entrada.x) {
						touch_izquierda = true;
					}
					else {
						touch_derecha = true;
					}
				} else {
					if (punto_salida.y < punto_entrada.y) {
						touch_abajo = true;
					}
					else {
						touch_arriba = true;
					}
				}
				forzado = false;
			}
		}
		else {
			if (manteniendo && timeout_manteniendo < 0.5f) {
				//levantado en menos de 0.5 seg
				float area_x = punto_salida.x - punto_entrada.x;
				float area_y = punto_salida.y - punto_entrada.y;
				
				if (Mathf.Abs(area_x) > Mathf.Abs(area_y)) {
					if (punto_salida.x < punto_entrada.x) {
						touch_izquierda = true;
					}
					else {
						touch_derecha = true;
					}
				} else {
					if (punto_salida.y < punto_entrada.y) {
						touch_abajo = true;
					}
					else {
						touch_arriba = true;
					}
				}
				manteniendo = false;
			}
			
			// A shorter timer is left as it is until the next press resets it to zero.
			if (timeout_manteniendo >= 0.3f) {
				timeout_manteniendo = 0;
				manteniendo = false;
			}
		}
	}
}
