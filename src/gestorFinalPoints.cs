/*
 * Fills in the end-of-run screen when puntuarTime is called. It stores the star count, win flag
 * and distance, writes the zero-padded star and distance texts, and shows a win or game-over
 * sprite. Each target is found by object name in the scene on every call.
 */
using System;
using UnityEngine;

[Serializable]
public class gestorFinalPoints : MonoBehaviour
{
	public GameObject starObj;
	public tk2dTextMesh textPoints;
	public tk2dTextMesh textStars;
	public tk2dSprite spriteWinOno;
	public int estrellesGuanyades;
	public bool winokease;
	public int anysCorreguts;
	
	public virtual void Start()
	{
	}
	
	public virtual void puntuarTime(bool ganado, int stars, int anys)
	{
		estrellesGuanyades = stars;
		winokease = ganado;
		anysCorreguts = anys;
		MakeStars();
		gestorWinText();
		gestorWin();
	}
	
	public virtual void MakeStars()
	{
		// Pads to three digits for 0 to 999: 5 shows as 005 and 42 as 042.
		string text = "00" + estrellesGuanyades;
		if (estrellesGuanyades > 9 && estrellesGuanyades < 100)
		{
			text = "0" + estrellesGuanyades;
		}
		if (estrellesGuanyades > 99 && estrellesGuanyades < 1000)
		{
			text = estrellesGuanyades.ToString();
		}
		// GameObject.Find returns null when no object has that name.
		textStars = (tk2dTextMesh) GameObject.Find("TextEstrellesFin").GetComponent("tk2dTextMesh");
		textStars.text = text;
		textStars.Commit();
	}
	
	public virtual void gestorWinText()
	{
		// Distances past 1200 show as 1200.
		if (anysCorreguts > 1200)
		{
			anysCorreguts = 1200;
		}
		// Pads to four digits: 7 shows as 0007, 85 as 0085 and 1200 as 1200.
		string text = "000" + anysCorreguts;
		if (anysCorreguts > 9 && anysCorreguts < 100)
		{
			text = "00" + anysCorreguts;
		}
		if (anysCorreguts > 99 && anysCorreguts < 1000)
		{
			text = "0" + anysCorreguts;
		}
		if (anysCorreguts > 999 && anysCorreguts < 10000)
		{
			text = anysCorreguts.ToString();
		}
		textPoints = (tk2dTextMesh) GameObject.Find("TextFinal").GetComponent("tk2dTextMesh");
		textPoints.text = text;
		textPoints.Commit();
	}
	
	public virtual void gestorWin()
	{
		string nomSprite;
		if (winokease)
		{
			nomSprite = "bienvenido";
		}
		else
		{
			nomSprite = "gameover";
		}
		spriteWinOno = (tk2dSprite) GameObject.Find("gestorWin").GetComponent("tk2dSprite");
		spriteWinOno.spriteId = spriteWinOno.GetSpriteIdByName(nomSprite);
	}
	
	public virtual void reiniciarCartelaFin()
	{
	}
}
