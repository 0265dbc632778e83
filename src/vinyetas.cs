using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class vinyetas : MonoBehaviour
{
	public GameObject MenuObj;

	public int numVinyetas = 3;

	public GameObject Historyeta;

	public GameObject prefab1;

	public GameObject prefabcyvarex;

	public int numVinyetasFi = 2;

	public int numTotal;

	public int width_Vinyeta = 2000;

	public int tempsEntra;

	public int tempsSurt = 2;

	public int tempsParat;

	public int Width_;

	public int Height_;

	public Camera camara;

	public int numActual;

	public bool boolFase;

	public virtual void start()
	{
		numVinyetas = 3;
		numVinyetasFi = 2;
		// Unity only calls Start with a capital S, so this lowercase method runs only if called
		// directly.
		numTotal = numVinyetasFi + numVinyetas;
		numActual = 0;
	}

	public virtual void moureInicials()
	{
		boolFase = true;
		// Panel and logo placement use the screen size reported by ClicksController.
		Width_ = (int)((ClicksController)MenuObj.GetComponent(typeof(ClicksController))).getMidesW();
		Height_ = (int)((ClicksController)MenuObj.GetComponent(typeof(ClicksController))).getMidesH();
		for (var i = 0; i < numVinyetas; i++)
		{
			GameObject obj = null;
			GameObject obj2;
			obj2 = new GameObject();
			obj2.transform.parent = Historyeta.transform;
			obj2.name = (RuntimeServices.op_Addition("PivotVinyeta_", i) as string);
			obj = (GameObject)Instantiate(prefab1);
			int width;
			width = 2000;
			// Each panel starts off screen at x 2000, inside a fresh pivot parented to Historyeta.
			obj.transform.position = new Vector3(width, obj.transform.position.y, obj.transform.position.z);
			obj.transform.parent = obj2.transform;
			((VinyetaSimple)obj.GetComponent(typeof(VinyetaSimple))).spriteReceiver(RuntimeServices.op_Addition("vinyeta", i));
			mouVinyeta(obj2, i);
		}
		// The logo is placed after the panels are set up, so it shows during the opening panels.
		posarCyvarex();
	}

	public virtual void posarCyvarex()
	{
		GameObject gameObject;
		gameObject = null;
		gameObject = (GameObject)Instantiate(prefabcyvarex);
		gameObject.transform.name = "logoCyvarex";
		int width;
		width = Width_ - 240;
		int height;
		gameObject.transform.position = new Vector3(width, gameObject.transform.position.y, gameObject.transform.position.z);
		height = Height_ - 100;
		gameObject.transform.position = new Vector3(gameObject.transform.position.x, height, gameObject.transform.position.z);
		gameObject.transform.parent = transform;
	}

	public virtual void treureCyvarex()
	{
		GameObject gameObject;
		gameObject = null;
		gameObject = GameObject.Find("logoCyvarex");
		Destroy(gameObject);
	}

	public virtual void moureFinals()
	{
		posarCyvarex();
		boolFase = false;
		for (var i = 0; i < numVinyetasFi; i++)
		{
			GameObject obj = null;
			GameObject obj2;
			obj2 = new GameObject();
			int num;
			// Closing panels continue the sprite numbering after the opening ones, e.g. 3 and 4
			// when there are 3 opening panels.
			num = numVinyetas + i;
			obj2.transform.parent = Historyeta.transform;
			obj2.name = (RuntimeServices.op_Addition("PivotVinyeta_", num) as string);
			Debug.Log(RuntimeServices.op_Addition("VINYETA ", obj2.name));
			obj = (GameObject)Instantiate(prefab1);
			int width;
			width = 2000;
			obj.transform.position = new Vector3(width, obj.transform.position.y, obj.transform.position.z);
			obj.transform.parent = obj2.transform;
			Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition("vinyeta+num ", "vinyeta"), num));
			((VinyetaSimple)obj.GetComponent(typeof(VinyetaSimple))).spriteReceiver(RuntimeServices.op_Addition("vinyeta", num));
			// The delay uses the loop index, not num, so the first closing panel starts at once.
			mouVinyeta(obj2, i);
		}
	}

	public virtual void mouVinyeta(GameObject vinyeta, int num)
	{
		// Panel num waits (tempsParat + tempsEntra) * num seconds, so panels enter one after
		// another.
		iTween.MoveTo(vinyeta, new Hashtable { { "x", -2000 }, { "time", tempsEntra }, { "oncomplete", "marxaVinyeta" }, { "delay", (tempsParat + tempsEntra) * num }, { "oncompletetarget", gameObject }, { "oncompleteparams", vinyeta } });
	}

	public virtual void marxaVinyeta(GameObject AdeuVinyeta)
	{
		// The panel stays tempsParat seconds, then leaves to x -5000 and is destroyed, which
		// counts it as done.
		iTween.MoveTo(AdeuVinyeta, new Hashtable { { "x", -5000 }, { "time", tempsSurt }, { "delay", tempsParat }, { "onstart", "iniciTweenMarxa" }, { "onstarttarget", gameObject }, { "oncomplete", "destroyVinyeta" }, { "oncompletetarget", gameObject }, { "oncompleteparams", AdeuVinyeta } });
	}

	public virtual void iniciTweenMarxa()
	{
		// numActual counts destroyed panels; once all panels but the last of the current phase are
		// gone, the last one's exit start moves to the next screen.
		if (boolFase)
		{
			if (numActual == numVinyetas - 1)
			{
				Debug.Log("INICIMARXA TransitionScenes");
				((ClicksController)MenuObj.GetComponent(typeof(ClicksController))).TransitionScenes();
				numActual = 0;
				treureCyvarex();
			}
		}
		else if (numActual == numVinyetasFi - 1)
		{
			numActual = 0;
			treureCyvarex();
			Debug.Log("INICIMARXA CartelaFinJuego");
			GestioCartelaFinal();
		}
	}

	public virtual void fiVinyetes()
	{
		Debug.Log("FI VINYETES");
		// Stops every panel's tween before deletion, so no exit callback fires on a destroyed
		// object.
		foreach (Transform item in Historyeta.transform)
		{
			iTween.Stop(item.transform.gameObject);
			destroyVinyetes();
		}
		GestioCarteles();
		treureCyvarex();
	}

	/// <summary>
	/// boolFase is true for the opening sequence and false for the closing one, and decides which
	/// screen follows.
	/// </summary>
	public virtual void GestioCarteles()
	{
		if (boolFase)
		{
			Debug.Log("TransitionScenes");
			((ClicksController)MenuObj.GetComponent(typeof(ClicksController))).TransitionScenes();
		}
		else
		{
			Debug.Log("CartelaFinJuego");
			GestioCartelaFinal();
		}
	}

	public virtual void GestioCartelaFinal()
	{
		((ClicksController)MenuObj.GetComponent(typeof(ClicksController))).CartFinJuegoVenir();
		((ClicksController)MenuObj.GetComponent(typeof(ClicksController))).removeSkip();
	}

	public virtual void destroyVinyeta(GameObject obj)
	{
		Destroy(obj);
		numActual++;
	}

	public virtual void destroyVinyetes()
	{
		foreach (Transform item in Historyeta.transform)
		{
			Destroy(item.transform.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
