/*
 * Pushes any body named "obstacle" 3 units further along z when this object hits it, logging every
 * contact.
 */
using System;
using UnityEngine;

[Serializable]
public class nyapaCollisions : MonoBehaviour
{
	public virtual void OnCollisionEnter(Collision collisionInfo)
	{
		if (collisionInfo.gameObject.name == "obstacle")
		{
			// The shift acts on the obstacle's rigidbody, not on this object.
			float z = collisionInfo.gameObject.rigidbody.position.z + 3;
			collisionInfo.gameObject.rigidbody.position = new Vector3(collisionInfo.gameObject.rigidbody.position.x, collisionInfo.gameObject.rigidbody.position.y, z);
			Debug.Log("m'he Txocat!");
		}
		Debug.Log("NORMAL XOC");
	}

	public virtual void Main()
	{
	}
}
