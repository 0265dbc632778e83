/*
 * Eases this object toward pointB after gestorMoure switches controlador on. Each frame Update
 * calls MoveObject, which moves each axis by one velocitat-th of the remaining gap, so the object
 * slows as it nears the target and controlador turns off once every gap is tiny.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class MouPanels : MonoBehaviour
{
	public Vector3 pointB;
	public object controlador;
	public float diferenciaX;
	public float diferenciaY;
	public float diferenciaZ;
	public int velocitat;
	public MouPanels()
	{
		velocitat = 100;
	}
	
	public virtual void gestorMoure()
	{
		controlador = true;
	}
	
	public virtual void Update()
	{
		if (RuntimeServices.ToBool(controlador))
		{
			MoveObject();
		}
	}
	
	public virtual void MoveObject()
	{
		// The gaps are measured before this frame's step, so the stop check below tests the
		// distance before the move.
		diferenciaX = pointB.x - gameObject.transform.position.x;
		diferenciaY = pointB.y - gameObject.transform.position.y;
		diferenciaZ = pointB.z - gameObject.transform.position.z;
		Vector3 posicio = gameObject.transform.position;
		// The step is per frame and uses no frame time. With velocitat 100 and a gap of 10, the
		// step is 0.1 and the next frame's gap is 9.9.
		posicio.x = gameObject.transform.position.x + diferenciaX / velocitat;
		gameObject.transform.position = posicio;
		posicio = gameObject.transform.position;
		posicio.y = gameObject.transform.position.y + diferenciaY / velocitat;
		gameObject.transform.position = posicio;
		posicio = gameObject.transform.position;
		posicio.z = gameObject.transform.position.z + diferenciaZ / velocitat;
		gameObject.transform.position = posicio;
		Debug.Log(" posicions Y" + diferenciaY);
		// Stops once every axis is within 0.01 of pointB, from either side.
		if (Mathf.Abs(diferenciaX) < 0.01f && Mathf.Abs(diferenciaY) < 0.01f && Mathf.Abs(diferenciaZ) < 0.01f)
		{
			controlador = false;
			Debug.Log("PROUUUU");
		}
	}
}
