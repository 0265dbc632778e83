/*
 * While jugar is set, moves obj forward at fuerza units per second along the heading in rads, and
 * sideways at xpos units per second from the arrow keys. The camera trails 3.5 units behind in z.
 * rotateCamera sets the heading on curves, and resetAcc freezes the runner, then returns it to the
 * origin facing straight ahead.
 */
using System;
using UnityEngine;

[Serializable]
public class Slider : MonoBehaviour
{
	public Camera lacamera;
	public Camera CamaraGui;
	public GameObject obj;
	public int xpos;
	public int alt;
	public bool blocked;
	public bool blockedjump;
	[NonSerialized]
	public static bool oncoll;
	public bool blockacc;
	public bool resetactive;
	public int newacc;
	public GameObject hero;
	public int fuerza;
	public int angleTotal;
	public int angleActual;
	public int mDireccio;
	public float rads;
	public float Fx;
	public float Fz;
	public bool jugar;
	public Slider()
	{
		newacc = 10;
		fuerza = 3;
		mDireccio = 1;
	}
	
	public virtual void Start()
	{
	}
	
	public virtual System.Collections.IEnumerator resetAcc(Collision theCollision)
	{
		resetactive = true;
		obj.rigidbody.isKinematic = true;
		hero.animation.Play("idle");
		// Update recomputes Fx and Fz from rads every frame, so zeroing rads is what makes the run
		// resume straight along z.
		Fx = 0;
		Fz = 0;
		rads = 0;
		obj.transform.Translate(Vector3.zero, Space.World);
		Debug.Log(theCollision.gameObject.name);
		yield return new WaitForSeconds(1.5f);
		obj.transform.Rotate(0, -angleTotal, 0, Space.Self);
		obj.rigidbody.isKinematic = false;
		Vector3 posicio = obj.transform.position;
		posicio.z = 0;
		obj.transform.position = posicio;
		posicio = obj.transform.position;
		posicio.x = 0;
		obj.transform.position = posicio;
		posicio = obj.transform.position;
		posicio.y = 0;
		obj.transform.position = posicio;
		angleTotal = 0;
		xpos = 0;
		newacc = 0;
		resetactive = false;
		hero.animation.Play("run");
	}
	
	public virtual void Update()
	{
		if (jugar)
		{
			Vector3 posicioCamera = lacamera.transform.position;
			posicioCamera.z = obj.transform.position.z - 3.5f;
			lacamera.transform.position = posicioCamera;
			// A heading of 0 gives Fx 0 and Fz 3; a heading of 90 degrees gives Fx 3 and Fz about
			// 0.
			Fx = Mathf.Sin(rads) * fuerza;
			Fz = Mathf.Cos(rads) * fuerza;
			obj.transform.Translate(Vector3.forward * Fz * Time.deltaTime, Space.World);
			obj.transform.Translate(Vector3.right * Fx * Time.deltaTime, Space.World);
			if (Input.GetKey(KeyCode.RightArrow))
			{
				xpos += mDireccio;
				blocked = true;
				// With mDireccio 1, xpos is held to -1, 0 or 1. Starting from -1, one frame of
				// right arrow gives 0 and the next gives 1.
				if (xpos > mDireccio && xpos != 0)
				{
					xpos = mDireccio;
				}
				StopCoroutine("blockTime");
				StartCoroutine("blockTime");
			}
			if (Input.GetKey(KeyCode.LeftArrow))
			{
				xpos -= mDireccio;
				blocked = true;
				// Going left from 1 stops at 0 first, because 0 is exempt from the clamp.
				if (xpos < mDireccio && xpos != 0)
				{
					xpos = - mDireccio;
				}
				StopCoroutine("blockTime");
				StartCoroutine("blockTime");
			}
			Debug.Log(">>>> Fz " + Fz + " Fx " + Fx + " angle " + angleTotal);
			obj.transform.Translate(Vector3.right * xpos * Time.deltaTime, Space.World);
		}
	}
	
	public virtual System.Collections.IEnumerator jumpTime()
	{
		Debug.Log(transform.up);
		yield return new WaitForSeconds(0.8f);
		alt = 0;
		blockedjump = false;
	}
	
	public virtual System.Collections.IEnumerator blockTime()
	{
		yield return new WaitForSeconds(0.3f);
		blocked = false;
	}
	
	public virtual void rotateCamera(int angleCurva)
	{
		Debug.Log("ENTRO! " + angleCurva + "..." + obj.gameObject.name);
		// The previous turn is undone first, so the angle is absolute. Starting from 30, a call
		// with 90 leaves a net 90 degrees, not 120.
		obj.transform.Rotate(0, -angleTotal, 0, Space.Self);
		angleTotal = 0;
		angleTotal += angleCurva;
		angleActual = angleCurva;
		obj.transform.Rotate(0, angleActual, 0, Space.Self);
		rads = Mathf.Deg2Rad * angleActual;
	}
	
	public virtual void runStart()
	{
		CamaraGui.enabled = false;
		jugar = true;
	}
}
