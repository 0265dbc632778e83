/*
 * Lays out numberOfObjects randomly chosen obstacle prefabs in one row, once, at Start. Each copy
 * is placed at height posY and at z 0, 10, 20 and onward, then put under ObstaclesObj. With the
 * defaults that makes 100 obstacles reaching z 990.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;

[Serializable]
public class ObstaclesConstructor : MonoBehaviour
{
	public GameObject ObstaclesObj;
	public GameObject prefab1;
	public GameObject prefab2;
	public GameObject prefab3;
	public GameObject prefab4;
	public GameObject prefab5;
	public GameObject prefab6;
	public GameObject prefab7;
	public GameObject prefab8;
	public GameObject prefab9;
	public GameObject prefab10;
	public int numberOfObjects;
	public float posY;
	public ObstaclesConstructor()
	{
		numberOfObjects = 100;
		posY = -100;
	}
	
	public virtual void Start()
	{
		float posZ = 0;
		for (int i = 0; i < numberOfObjects; i++)
		{
			// Random.Range with int bounds excludes the upper bound, so tipus is a whole number
			// from 1 to 8.
			float tipus = Mathf.Floor(Random.Range(1, 9));
			GameObject obstacle = null;
			if (tipus == 1)
			{
				obstacle = (GameObject) Object.Instantiate(prefab1);
			}
			else if (tipus == 2)
			{
				obstacle = (GameObject) Object.Instantiate(prefab2);
			}
			else if (tipus == 3)
			{
				obstacle = (GameObject) Object.Instantiate(prefab3);
			}
			else if (tipus == 4)
			{
				obstacle = (GameObject) Object.Instantiate(prefab4);
			}
			else if (tipus == 5)
			{
				obstacle = (GameObject) Object.Instantiate(prefab5);
			}
			else if (tipus == 6)
			{
				obstacle = (GameObject) Object.Instantiate(prefab6);
			}
			else if (tipus == 7)
			{
				obstacle = (GameObject) Object.Instantiate(prefab7);
			}
			else if (tipus == 8)
			{
				obstacle = (GameObject) Object.Instantiate(prefab8);
			}
			else if (tipus == 9)
			{
				obstacle = (GameObject) Object.Instantiate(prefab9);
			}
			else if (tipus == 10)
			{
				obstacle = (GameObject) Object.Instantiate(prefab10);
			}
			// x keeps the prefab's own value; only y and z are overwritten.
			Vector3 posicio = obstacle.transform.position;
			posicio.y = posY;
			obstacle.transform.position = posicio;
			posicio = obstacle.transform.position;
			posicio.z = posZ;
			obstacle.transform.position = posicio;
			// Parenting comes after placement, and assigning transform.parent keeps the world
			// position just set.
			obstacle.transform.parent = ObstaclesObj.transform;
			posZ += 10;
		}
	}
}
