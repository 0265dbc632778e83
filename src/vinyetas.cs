/*
 * Plays comic-strip panels that slide across the screen, first an intro set and then an ending
 * set, before handing control back to the menu's ClicksController. moureInicials and moureFinals
 * spawn panels from prefab1 inside pivots under Historyeta, set the phase in boolFase, and show
 * the logo. mouVinyeta staggers each pivot's entry so the panels arrive one after another. iTween
 * callbacks chain the steps: a finished entry calls marxaVinyeta, whose exit start calls
 * iniciTweenMarxa and whose end calls destroyVinyeta, which counts panels in numActual. When the
 * last panel of a phase starts leaving, or fiVinyetes cuts the sequence short, the intro phase
 * moves to the next scene and the ending phase brings up the final card.
 */
using System;
using System.Collections;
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
		numTotal = numVinyetasFi + numVinyetas;
		numActual = 0;
	}

	public virtual void moureInicials()
	{
		boolFase = true;
		// The screen size from ClicksController is used only to place the logo.
		Width_ = (int)((ClicksController)MenuObj.GetComponent(typeof(ClicksController))).getMidesW();
		Height_ = (int)((ClicksController)MenuObj.GetComponent(typeof(ClicksController))).getMidesH();
		for (var i = 0; i < numVinyetas; i++)
		{
			GameObject pivot = new GameObject();
			pivot.transform.parent = Historyeta.transform;
			pivot.name = "PivotVinyeta_" + i;
			GameObject obj = (GameObject)Instantiate(prefab1);
			// Each panel starts off screen at x width_Vinyeta, inside a fresh pivot parented to
			// Historyeta.
			obj.transform.position = new Vector3(width_Vinyeta, obj.transform.position.y, obj.transform.position.z);
			obj.transform.parent = pivot.transform;
			((VinyetaSimple)obj.GetComponent(typeof(VinyetaSimple))).spriteReceiver("vinyeta" + i);
			mouVinyeta(pivot, i);
		}
		posarCyvarex();
	}

	public virtual void posarCyvarex()
	{
		GameObject logo = (GameObject)Instantiate(prefabcyvarex);
		logo.transform.name = "logoCyvarex";
		// The logo sits 240 in from the right edge and 100 below the top: with 1024 by 768 it
		// lands at x 784, y 668.
		logo.transform.position = new Vector3(Width_ - 240, logo.transform.position.y, logo.transform.position.z);
		logo.transform.position = new Vector3(logo.transform.position.x, Height_ - 100, logo.transform.position.z);
		logo.transform.parent = transform;
	}

	public virtual void treureCyvarex()
	{
		// GameObject.Find returns a single match, so each call removes one logo.
		Destroy(GameObject.Find("logoCyvarex"));
	}

	public virtual void moureFinals()
	{
		posarCyvarex();
		boolFase = false;
		for (var i = 0; i < numVinyetasFi; i++)
		{
			GameObject pivot = new GameObject();
			// Ending panels continue the sprite numbering after the intro ones: with 3 intro
			// panels they load vinyeta3 and vinyeta4.
			int num = numVinyetas + i;
			pivot.transform.parent = Historyeta.transform;
			pivot.name = "PivotVinyeta_" + num;
			Debug.Log("VINYETA " + pivot.name);
			GameObject obj = (GameObject)Instantiate(prefab1);
			obj.transform.position = new Vector3(width_Vinyeta, obj.transform.position.y, obj.transform.position.z);
			obj.transform.parent = pivot.transform;
			Debug.Log("vinyeta+num vinyeta" + num);
			((VinyetaSimple)obj.GetComponent(typeof(VinyetaSimple))).spriteReceiver("vinyeta" + num);
			// The delay uses i, not num, so the ending set starts its stagger from zero.
			mouVinyeta(pivot, i);
		}
	}

	public virtual void mouVinyeta(GameObject vinyeta, int num)
	{
		// The pivot starts at the world origin with its panel at x 2000, so moving the pivot to
		// -2000 brings the panel to x 0. With tempsParat 2 and tempsEntra 1, the panel at index 2
		// starts after 6 seconds.
		iTween.MoveTo(vinyeta, new Hashtable { { "x", -2000 }, { "time", tempsEntra }, { "oncomplete", "marxaVinyeta" }, { "delay", (tempsParat + tempsEntra) * num }, { "oncompletetarget", gameObject }, { "oncompleteparams", vinyeta } });
	}

	public virtual void marxaVinyeta(GameObject AdeuVinyeta)
	{
		// The panel holds for tempsParat, then leaves for x -5000 over tempsSurt, and is destroyed
		// at the end.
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
				// Resetting the count here lets the ending phase count its own panels from zero.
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
		// Stopping each pivot's tween keeps pending callbacks from firing after the panels are
		// destroyed.
		foreach (Transform item in Historyeta.transform)
		{
			iTween.Stop(item.gameObject);
			destroyVinyetes();
		}
		GestioCarteles();
		treureCyvarex();
	}

	/// <summary>
	/// Routes to the same next screen that iniciTweenMarxa picks for the current phase.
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
		// Counted after each destroyed panel so that iniciTweenMarxa can spot the last panel of
		// the phase.
		numActual++;
	}

	public virtual void destroyVinyetes()
	{
		foreach (Transform item in Historyeta.transform)
		{
			// Unity's Destroy takes effect after the current frame, so removing children during
			// this loop does not disturb it.
			Destroy(item.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
