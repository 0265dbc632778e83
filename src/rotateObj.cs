/*
 * Spins its object by Xvel, Yvel and Zvel degrees every frame, so speed follows frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public class rotateObj : MonoBehaviour
{
	public int Xvel;

	public int Yvel;

	public int Zvel;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.Rotate(Xvel, Yvel, Zvel);
	}

	public virtual void Main()
	{
	}
}
