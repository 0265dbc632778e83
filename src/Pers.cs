/*
 * Makes the character jump on the up arrow. playJump locks input through blocked, plays the jump
 * animation and pushes obj up and forward, then after one second it returns to the run animation
 * and unlocks input.
 */
using System;
using UnityEngine;

[Serializable]
public class Pers : MonoBehaviour
{
	public GameObject obj;
	public bool blocked;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if (blocked)
		{
			return;
		}
		if (Input.GetKey(KeyCode.UpArrow))
		{
			StopCoroutine("playJump");
			StartCoroutine("playJump");
		}
	}
	
	public virtual System.Collections.IEnumerator playJump()
	{
		blocked = true;
		animation.Play("jump_pose");
		obj.rigidbody.AddForce(transform.up * 7, ForceMode.Impulse);
		obj.rigidbody.AddForce(transform.forward * 2, ForceMode.Impulse);
		yield return new WaitForSeconds(1);
		animation.Play("run");
		blocked = false;
	}
}
