/*
 * Drains a life bar over time, refills it on pickups, and keeps a three-digit star counter for the
 * final score. empezarPuntuar must run first: it captures the bar's starting x scale, derives the
 * per-frame drain, and finds the star text and the final-score object used later. Update shrinks
 * the bar while LifeController is set and, once it falls below unitX, flags death and starts the
 * hero's death coroutine. cogeBote pauses draining and tweens the bar up, with iTween calling
 * volverPuntuar to resume. reiniciar tweens the bar back to full and then calls resetPoints.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class pointsGestor : MonoBehaviour
{
	public GameObject barraVida;

	public float barraVidaNum;

	public float tempsDuracio = 60f;

	public float sumaVida = 0.5f;

	public float barraVidaInici;

	public int estrellitas;

	public bool cyvarexTurbo;

	public int anysrecorreguts;

	public bool LifeController;

	public float UnitatxTemps;

	public float unitX;

	public bool muerte;

	public tk2dTextMesh sprite;

	public int puntsEstrelles;

	public tk2dTextMesh spriteYears;

	public GameObject getGestorPunts;

	public int anysCorreguts;

	public virtual void empezarPuntuar()
	{
		tempsDuracio = 60f;
		sumaVida = 0.5f;
		LifeController = true;
		barraVidaInici = barraVida.transform.localScale.x;
		unitX = 0.025f;
		// The drain runs once per Update call, so losing barraVidaInici takes 60 / 0.025 = 2400
		// frames, whatever the starting scale.
		UnitatxTemps = barraVidaInici * unitX / tempsDuracio;
		sprite = (tk2dTextMesh)GameObject.Find("TextEstrelles").GetComponent("tk2dTextMesh");
		getGestorPunts = GameObject.Find("PivotFin3");
	}

	public virtual void Update()
	{
		if (LifeController)
		{
			barraVidaNum = UnitatxTemps;
			float scale = barraVida.transform.localScale.x - UnitatxTemps;
			barraVida.transform.localScale = new Vector3(scale, barraVida.transform.localScale.y, barraVida.transform.localScale.z);
			// muerte stays true until resetPoints, so the death coroutine starts only once per
			// run.
			if (!(barraVida.transform.localScale.x >= unitX) && !muerte)
			{
				muerte = true;
				((ControlHero)GameObject.Find("personatge").GetComponent(typeof(ControlHero))).StartCoroutine_Auto(((ControlHero)GameObject.Find("personatge").GetComponent(typeof(ControlHero))).HeroDead("cansat"));
				LifeController = false;
			}
		}
	}

	public virtual void cogeMetros(string anyos)
	{
		spriteYears = (tk2dTextMesh)GameObject.Find("TextYears").GetComponent("tk2dTextMesh");
		spriteYears.text = anyos;
		spriteYears.Commit();
	}

	public virtual void cogeBote()
	{
		LifeController = false;
		// The refill is clamped to the starting scale: at 0.8 with a start of 1, 0.8 + 0.5 = 1.3
		// becomes 1.
		barraVidaNum = barraVida.transform.localScale.x + sumaVida;
		if (!(barraVidaNum <= barraVidaInici))
		{
			barraVidaNum = barraVidaInici;
		}
		// iTween calls volverPuntuar by name on this object, so renaming that method would leave
		// draining paused.
		iTween.ScaleTo(barraVida, new Hashtable { { "x", barraVidaNum }, { "time", 1f }, { "oncomplete", "volverPuntuar" }, { "oncompletetarget", gameObject } });
	}

	public virtual void cogeBoteTurbo()
	{
		Debug.Log("Turbo");
	}

	public virtual void cogeEstrella()
	{
		++puntsEstrelles;
		// Pads to three digits: 7 gives "007", 42 gives "042", and 100 or more is shown as is.
		string text = "00" + puntsEstrelles;
		if (puntsEstrelles > 9 && puntsEstrelles < 100)
		{
			text = "0" + puntsEstrelles;
		}
		if (puntsEstrelles > 99)
		{
			text = puntsEstrelles.ToString();
		}
		sprite.text = text;
		sprite.Commit();
	}

	public virtual void reiniciar()
	{
		sprite.text = "000";
		sprite.Commit();
		// resetPoints runs only after the 2-second refill tween completes.
		iTween.ScaleTo(barraVida, new Hashtable { { "x", barraVidaInici }, { "time", 2f }, { "oncomplete", "resetPoints" }, { "oncompletetarget", gameObject } });
	}

	public virtual void volverPuntuar()
	{
		LifeController = true;
	}

	public virtual void pausePuntuar()
	{
		LifeController = false;
	}

	/// <summary>
	/// Clears counters and the death flag but leaves LifeController as it is, so draining resumes
	/// only through empezarPuntuar or volverPuntuar.
	/// </summary>
	public virtual void resetPoints()
	{
		estrellitas = 0;
		cyvarexTurbo = false;
		anysrecorreguts = 0;
		muerte = false;
		puntsEstrelles = 0;
		((gestorFinalPoints)getGestorPunts.GetComponent(typeof(gestorFinalPoints))).reiniciarCartelaFin();
	}

	public virtual void FinJuegoPuntuar(bool ganador, int anysRecorreguts)
	{
		((gestorFinalPoints)getGestorPunts.GetComponent(typeof(gestorFinalPoints))).puntuarTime(ganador, puntsEstrelles, anysRecorreguts);
	}

	public virtual void Main()
	{
	}
}
