/*
 * Builds the whole course once, at Start. Stars are scattered first, then 244 track segments are
 * laid end to end 10 units apart. Each segment gets random rings, and obstacles whose count rises
 * with distance; bonus pots and the scored rings follow at fixed spacing. The counts and spacing
 * set in Start also drive the z ranges of the star, pot and ring methods, so they must be set
 * before those calls.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;
using Array = UnityScript.Lang.Array;

[Serializable]
public class ScenarioConstructor : MonoBehaviour
{
	public GameObject ScenariObj;
	public GameObject ObstaclesObj;
	public GameObject bonusObj;
	public GameObject AnellesObj;
	public GameObject prefab1;
	public GameObject prefab2;
	public GameObject prefab3;
	public GameObject prefab4;
	public GameObject prefab5;
	public GameObject prefab6;
	public GameObject prefab7;
	public GameObject prefab8;
	public GameObject Obstacles1;
	public GameObject Obstacles2;
	public GameObject Obstacles3;
	public GameObject Obstacles4;
	public GameObject Obstacles5;
	public GameObject Obstacles6;
	public GameObject Obstacles7;
	public GameObject Obstacles8;
	public GameObject Obstacles9;
	public GameObject Obstacles10;
	public GameObject Obstacles11;
	public GameObject Obstacles12;
	public bool objectBinari;
	public int objectesCont;
	public GameObject anellaPunts;
	public GameObject anellaPuntsFin;
	public GameObject anella1;
	public GameObject anella2;
	public GameObject anella3;
	public GameObject anella4;
	public GameObject bonusColacao;
	public GameObject bonusTurbo;
	public GameObject bonusEstrella;
	public int potsColacao;
	public int TramsNum;
	public float posY;
	public Array arrayObjectsX;
	public Array arrayObjectsZ;
	/// <summary>
	/// Counts calls to GestorObjectes. Obstacles are only spawned from the fourth call on.
	/// </summary>
	public int nyapa;
	public int objectesNum;
	public int NAnellesPunts;
	public tk2dTextMesh sprite;
	public int MaxAnellesTram;
	public int numEstrelles;
	public int distanceEstrelles;
	public int separacions;
	public bool boolObs;
	public int ultimFila;
	public int ultimColumna;
	public ScenarioConstructor()
	{
		posY = -100;
	}
	
	public virtual void Start()
	{
		arrayObjectsX = new Array();
		arrayObjectsZ = new Array();
		objectesCont = 0;
		NAnellesPunts = 7;
		MaxAnellesTram = 4;
		TramsNum = 244;
		float posZ = 0;
		numEstrelles = 120;
		potsColacao = 30;
		separacions = 400;
		crearEstrellas();
		for (int tram = 0; tram < TramsNum; tram++)
		{
			// Int bounds exclude the maximum, so tipus runs from 1 to 8, one value per segment
			// prefab.
			float tipus = Mathf.Floor(Random.Range(1, 9));
			GameObject tramObj = null;
			if (tipus == 1)
			{
				tramObj = (GameObject) Object.Instantiate(prefab1);
			}
			else if (tipus == 2)
			{
				tramObj = (GameObject) Object.Instantiate(prefab2);
			}
			else if (tipus == 3)
			{
				tramObj = (GameObject) Object.Instantiate(prefab3);
			}
			else if (tipus == 4)
			{
				tramObj = (GameObject) Object.Instantiate(prefab4);
			}
			else if (tipus == 5)
			{
				tramObj = (GameObject) Object.Instantiate(prefab5);
			}
			else if (tipus == 6)
			{
				tramObj = (GameObject) Object.Instantiate(prefab6);
			}
			else if (tipus == 7)
			{
				tramObj = (GameObject) Object.Instantiate(prefab7);
			}
			else if (tipus == 8)
			{
				tramObj = (GameObject) Object.Instantiate(prefab8);
			}
			Vector3 posicio = tramObj.transform.position;
			posicio.y = posY;
			tramObj.transform.position = posicio;
			posicio = tramObj.transform.position;
			posicio.z = -5 + posZ;
			tramObj.transform.position = posicio;
			tramObj.transform.parent = ScenariObj.transform;
			// With 244 segments the bands end at 48, 97, 146, 219 and 244 after truncation. For
			// example, 244 * 0.2 = 48.8 becomes 48.
			int limit1 = (int) (TramsNum * 0.2f);
			int limit2 = (int) (TramsNum * 0.4f);
			int limit3 = (int) (TramsNum * 0.6f);
			int limit4 = (int) (TramsNum * 0.9f);
			int limit5 = TramsNum;
			// The two branches alternate because each one flips objectBinari. One branch takes the
			// count from the band: 1 up to segment 48, 2 up to 219, 3 after that. The other takes
			// a random 0 or 1.
			if (objectBinari)
			{
				if (tram > 0 && tram <= limit1)
				{
					objectesNum = 1;
				}
				if (tram > limit1 && tram <= limit2)
				{
					objectesNum = 2;
				}
				if (tram > limit2 && tram <= limit3)
				{
					objectesNum = 2;
				}
				if (tram > limit3 && tram <= limit4)
				{
					objectesNum = 2;
				}
				if (tram > limit4 && tram <= limit5)
				{
					objectesNum = 3;
				}
				objectBinari = false;
			}
			else
			{
				objectBinari = true;
				objectesNum = (int) Mathf.Floor(Random.Range(0, 2));
			}
			gestorAnellesRandom(tramObj, posZ);
			GestorObjectes(tramObj, posZ, objectesNum);
			posZ += 10;
		}
		GestorBonus();
		gestorAnelles();
	}
	
	/// <summary>
	/// Spawns nothing on the first three calls (segments 0 to 2), since nyapa only reaches 3 on the
	/// fourth call. After that it spawns objNum obstacles, each picked from the twelve prefabs
	/// (tipus 1 to 12).
	/// </summary>
	public virtual void GestorObjectes(GameObject tramObj, float posicio, int objNum)
	{
		if (nyapa >= 3)
		{
			for (int i = 0; i < objNum; i++)
			{
				float tipus = Mathf.Floor(Random.Range(1, 13));
				GameObject obstacle = null;
				if (tipus == 1)
				{
					obstacle = (GameObject) Object.Instantiate(Obstacles1);
				}
				else if (tipus == 2)
				{
					obstacle = (GameObject) Object.Instantiate(Obstacles2);
				}
				else if (tipus == 3)
				{
					obstacle = (GameObject) Object.Instantiate(Obstacles3);
				}
				else if (tipus == 4)
				{
					obstacle = (GameObject) Object.Instantiate(Obstacles4);
				}
				else if (tipus == 5)
				{
					obstacle = (GameObject) Object.Instantiate(Obstacles5);
				}
				else if (tipus == 6)
				{
					obstacle = (GameObject) Object.Instantiate(Obstacles6);
				}
				else if (tipus == 7)
				{
					obstacle = (GameObject) Object.Instantiate(Obstacles7);
				}
				else if (tipus == 8)
				{
					obstacle = (GameObject) Object.Instantiate(Obstacles8);
				}
				else if (tipus == 9)
				{
					obstacle = (GameObject) Object.Instantiate(Obstacles9);
				}
				else if (tipus == 10)
				{
					obstacle = (GameObject) Object.Instantiate(Obstacles10);
				}
				else if (tipus == 11)
				{
					obstacle = (GameObject) Object.Instantiate(Obstacles11);
				}
				else if (tipus == 12)
				{
					obstacle = (GameObject) Object.Instantiate(Obstacles12);
				}
				// The same obstacle goes through four placement passes, so only the last pass
				// (fila 1, columna 1) decides where it stays. From the second pass on it is
				// already a child of tramObj, so x and z become offsets within the segment.
				for (int fila = 0; fila < 2; fila++)
				{
					for (int columna = 0; columna < 2; columna++)
					{
						// signe is -1, 0 or 1, and Random.Range(3, 4) always gives 3, so
						// desplacament is -3, 0 or 3.
						float signe = Mathf.Floor(Random.Range(-1, 2));
						int desplacament = (int) (Mathf.Floor(Random.Range(3, 4)) * signe);
						// fila 0 always gives x 0. On the deciding pass x is -2, 0 or 2 and z is
						// -3, 0 or 3; for example, signe 1 gives x 2 and z 3.
						int posX = (int) (fila * signe * 2);
						int posZ = desplacament * columna;
						// The arrays keep the offsets as drawn, before any nudge below.
						arrayObjectsX[objectesCont] = posX;
						arrayObjectsZ[objectesCont] = posZ;
						// If this pass repeats the previous offsets, z moves on by 1 or 2. The
						// compared values carry over between obstacles and segments as well.
						if (ultimFila == posX && ultimColumna == posZ)
						{
							posZ = (int) (posZ + Mathf.Floor(Random.Range(1, 3)));
						}
						obstacle.transform.name = "obstacle";
						Vector3 posicioObstacle = obstacle.transform.position;
						posicioObstacle.y = posY;
						obstacle.transform.position = posicioObstacle;
						posicioObstacle = obstacle.transform.localPosition;
						posicioObstacle.x = posX;
						obstacle.transform.localPosition = posicioObstacle;
						posicioObstacle = obstacle.transform.localPosition;
						posicioObstacle.z = posZ;
						obstacle.transform.localPosition = posicioObstacle;
						obstacle.transform.parent = tramObj.transform;
						ultimFila = posX;
						ultimColumna = posZ;
						objectesCont++;
					}
				}
			}
		}
		nyapa++;
	}
	
	/// <summary>
	/// Returns a value different from num, drawn from one of two ranges that alternate through
	/// boolObs. On a match it recurses, and because each draw flips boolObs again, the retry uses
	/// the other range.
	/// </summary>
	public virtual int retornDiferentCol(int num, bool bol)
	{
		int valor;
		if (boolObs)
		{
			boolObs = false;
			valor = (int) Mathf.Floor(Random.Range(-1, -3));
		}
		else
		{
			boolObs = true;
			valor = (int) Mathf.Floor(Random.Range(2, 4));
		}
		if (valor != num)
		{
			return valor;
		}
		else
		{
			return retornDiferentCol(num, boolObs);
		}
	}
	
	/// <summary>
	/// Draws -1, 0 or 1 until the result differs from num; num 0, for example, returns -1 or 1. If
	/// num lies outside that range, the first draw is returned.
	/// </summary>
	public virtual int retornDiferentFila(int num)
	{
		int valor = (int) Mathf.Floor(Random.Range(-1, 2));
		if (valor != num)
		{
			return valor;
		}
		else
		{
			return retornDiferentFila(num);
		}
	}
	
	/// <summary>
	/// Spreads potsColacao pots evenly along the course, each in a random lane at x -2, 0 or 2,
	/// slightly above the track. If potsColacao is 0 the loop never runs, so the division is never
	/// reached.
	/// </summary>
	public virtual void GestorBonus()
	{
		for (int i = 0; i < potsColacao; i++)
		{
			float carril = Mathf.Floor(Random.Range(-1, 2));
			GameObject bonus = (GameObject) Object.Instantiate(bonusColacao);
			Vector3 posicio = bonus.transform.position;
			posicio.y = posY + 0.7f;
			bonus.transform.position = posicio;
			posicio = bonus.transform.position;
			// This uses integer arithmetic. With 244 segments and 30 pots, pot 1 sits at 100 +
			// 2440 / 30 = 181 and pot 29 at 100 + 70760 / 30 = 2458.
			posicio.z = 100 + i * (TramsNum * 10) / potsColacao;
			bonus.transform.position = posicio;
			posicio = bonus.transform.position;
			posicio.x = carril * 2;
			bonus.transform.position = posicio;
			bonus.transform.parent = bonusObj.transform;
		}
	}
	
	/// <summary>
	/// Places numEstrelles stars at random depths from 30 to TramsNum * 10 - 1 (30 to 2439 with 244
	/// segments), in random lanes, under bonusObj.
	/// </summary>
	public virtual void crearEstrellas()
	{
		for (int i = 0; i < numEstrelles; i++)
		{
			float carril = Mathf.Floor(Random.Range(-1, 2));
			float distancia = Mathf.Floor(Random.Range(30, TramsNum * 10));
			GameObject estrella = (GameObject) Object.Instantiate(bonusEstrella);
			Vector3 posicio = estrella.transform.position;
			posicio.y = posY + 0.7f;
			estrella.transform.position = posicio;
			posicio = estrella.transform.position;
			posicio.z = distancia;
			estrella.transform.position = posicio;
			posicio = estrella.transform.position;
			posicio.x = carril * 2;
			estrella.transform.position = posicio;
			estrella.transform.parent = bonusObj.transform;
		}
	}
	
	/// <summary>
	/// Places NAnellesPunts scored rings 400 units apart starting at z 30, using anellaPuntsFin for
	/// the last one. It writes a falling score into each ring's TextMesh child.
	/// </summary>
	public virtual void gestorAnelles()
	{
		for (int i = 0; i < NAnellesPunts; i++)
		{
			GameObject anella = null;
			// With 7 rings the scores run 3213, 3013 and onward down to 2013 at the final ring,
			// which is placed at z 30 + 400 * 6 = 2430.
			int punts = 3213 - 200 * i;
			if (i < NAnellesPunts - 1)
			{
				anella = (GameObject) Object.Instantiate(anellaPunts);
			}
			if (NAnellesPunts - 1 == i)
			{
				anella = (GameObject) Object.Instantiate(anellaPuntsFin);
			}
			anella.transform.parent = AnellesObj.transform;
			Vector3 posicio = anella.transform.position;
			posicio.y = posY;
			anella.transform.position = posicio;
			posicio = anella.transform.position;
			posicio.z = 30 + separacions * i;
			anella.transform.position = posicio;
			sprite = (tk2dTextMesh) anella.transform.FindChild("TextMesh").GetComponent("tk2dTextMesh");
			sprite.text = punts.ToString();
			sprite.Commit();
		}
	}
	
	/// <summary>
	/// Adds 0 to MaxAnellesTram - 1 rings to one segment (0 to 3 by default), each made from one of
	/// four prefabs chosen at random.
	/// </summary>
	public virtual void gestorAnellesRandom(GameObject tramObj, float posicio)
	{
		float quantitat = Mathf.Floor(Random.Range(0, MaxAnellesTram));
		for (int i = 0; i < quantitat; i++)
		{
			GameObject anella = null;
			float tipus = Mathf.Floor(Random.Range(1, 5));
			if (tipus == 1)
			{
				anella = (GameObject) Object.Instantiate(anella1);
			}
			else if (tipus == 2)
			{
				anella = (GameObject) Object.Instantiate(anella2);
			}
			else if (tipus == 3)
			{
				anella = (GameObject) Object.Instantiate(anella3);
			}
			else if (tipus == 4)
			{
				anella = (GameObject) Object.Instantiate(anella4);
			}
			Vector3 posicioAnella = anella.transform.position;
			posicioAnella.y = posY;
			anella.transform.position = posicioAnella;
			// A ring is parented before its z is set, so z is an offset from -5 to 4 within the
			// segment, inside the 10-unit spacing between segments.
			anella.transform.parent = tramObj.transform;
			posicioAnella = anella.transform.localPosition;
			posicioAnella.z = Mathf.Floor(Random.Range(-5, 5));
			anella.transform.localPosition = posicioAnella;
		}
	}
}
