/*
 * Runs the game's front end: the main menu, the instruction cards, the pause, exit and end-of-game
 * panels and a 2-1-0 countdown, all by moving, scaling and rotating scene objects with iTween.
 * Start measures the visible area, Setup finds the scene objects and parks them offscreen, and
 * First animates the main menu in. UI buttons report a name to clickGestor, which dispatches to
 * the show/hide methods and sound toggles. Several animations chain through iTween "oncomplete"
 * strings that name methods of this class, so renaming such a method silently breaks its chain.
 * The flags inMenu, jocPaused, musicaGeneral, silenceAudios and contarTras carry state from a
 * click to later callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ClicksController : MonoBehaviour
{
	/// <summary>
	/// Setup replaces this and most other scene-object fields with GameObject.Find results, so
	/// values set for them in the Inspector are overwritten.
	/// </summary>
	public GameObject botonInstruccionesCentro;

	public GameObject botonJugarCentro;

	public GameObject TituloCentro;

	public GameObject AppsAbajo;

	public GameObject ArrIzq;

	public GameObject instrusContainer;

	public GameObject PivotIns1;

	public GameObject PivotIns2;

	public GameObject PivotIns3;

	public GameObject volverInstrucs;

	public GameObject historieta;

	public GameObject skipIntro;

	public GameObject inGame;

	public GameObject Fons;

	public GameObject FonsPause;

	/// <summary>
	/// cam, cam2, camara, musica, audioInGame, robotico, clickSound, agujero and Sonidos are not
	/// looked up by Setup, so they must be assigned in the Inspector.
	/// </summary>
	public GameObject cam;

	public GameObject cam2;

	public GameObject MenuPause;

	public GameObject PivotIns1_IG;

	public GameObject PivotIns2_IG;

	public GameObject PivotIns3_IG;

	/// <summary>
	/// Opened by the "GooStore" click, while urlStor is opened by "AppStore"; both are set in the
	/// constructor.
	/// </summary>
	public string urlGoo;

	public string urlStor;

	/// <summary>
	/// True while the pause flow is active, so tornarInstrus returns to the pause menu instead of
	/// the main menu; set by the "pause_bt" click and cleared when pausarGame resumes or
	/// ReiniciarTodo runs.
	/// </summary>
	public bool inMenu;

	public bool silence;

	/// <summary>
	/// True means effects are audible: the "sonido_bt" click calls controlAudiosOff when it is true
	/// and controlAudiosOn when it is false.
	/// </summary>
	public bool silenceAudios;

	public GameObject PivotSalir;

	public GameObject PivotIns1Salir;

	public GameObject PivotIns2Salir;

	public GameObject PivotIns3Salir;

	public GameObject CartelaFin;

	public GameObject PivotFin1;

	public GameObject PivotFin2;

	public GameObject PivotFin3;

	public GameObject ButonMc;

	/// <summary>
	/// Chooses which way pausarGame toggles, and at the end of a countdown whether foradePla
	/// resumes the paused game or starts a new one.
	/// </summary>
	public bool jocPaused;

	/// <summary>
	/// Background scale factors derived in Setup from the visible area against a 640x480 layout.
	/// </summary>
	public float scalex;

	public float scaley;

	public GameObject musica;

	public GameObject audioInGame;

	public GameObject estrella;

	public GameObject chocar;

	public GameObject agujero;

	public GameObject robotico;

	public GameObject clickSound;

	public GameObject energy;

	public GameObject cansado;

	/// <summary>
	/// Parent whose direct children are the effect sounds that controlAudiosOn and controlAudiosOff
	/// switch.
	/// </summary>
	public GameObject Sonidos;

	/// <summary>
	/// Half the visible width and half the visible height in world units, computed in Start; most
	/// offscreen parking spots and slide targets are offsets from these.
	/// </summary>
	public float Width_;

	public float Height_;

	/// <summary>
	/// Orthographic camera whose pixel size and orthographicSize define Width_ and Height_.
	/// </summary>
	public Camera camara;

	/// <summary>
	/// Shared by the "music_bt" and "Silence" clicks and read by TransitionScenes, so muting in the
	/// menu carries into play.
	/// </summary>
	public bool musicaGeneral;

	public GameObject cuentatras1;

	public GameObject cuentatras2;

	public GameObject cuentatras3;

	/// <summary>
	/// Index of the countdown number now showing: cartela321 finds the object named contarTras +
	/// "_cuenta", so it runs 2, 1, 0 and is reset to 2 afterwards.
	/// </summary>
	public int contarTras;

	public GameObject infrabarraObj;

	public GameObject musicbt;

	/// <summary>
	/// Sets the two store addresses used by the "AppStore" and "GooStore" clicks.
	/// </summary>
	public ClicksController()
	{
		urlGoo = "http://www.promo-banners.example/galeria/banner/android/snowcross/xml";
		urlStor = "http://www.promo-banners.example/galeria/banner/iphone/snowcross/xml";
	}

	public virtual void Start()
	{
		musicaGeneral = true;
		// orthographicSize is half the view height, so multiplying it by the aspect ratio gives
		// half the width; for example 640x480 pixels with size 240 gives Width_ 320 and Height_
		// 240.
		Width_ = camara.pixelWidth * (camara.orthographicSize / camara.pixelHeight);
		Height_ = camara.orthographicSize;
		// Effect sounds and music both start in the "on" state of their toggles.
		silenceAudios = true;
		// The first countdown shows "2_cuenta".
		contarTras = 2;
		((SoundGestor)audioInGame.GetComponent(typeof(SoundGestor))).Playejar();
		((SoundGestor)audioInGame.GetComponent(typeof(SoundGestor))).VolumNo();
		((SoundGestor)musica.GetComponent(typeof(SoundGestor))).Playejar();
		inMenu = false;
		// Setup must run after Width_ and Height_ are set, because its positions use them, and
		// before First, which animates objects Setup looks up.
		Setup();
		// Loads the "trieskate" scene additively and asynchronously, so its objects join this
		// scene without unloading it.
		Application.LoadLevelAdditiveAsync("trieskate");
		// Runs while the additive load may still be in progress; First only touches objects Setup
		// has already found.
		First();
		// Calls the hosting web page's script function "menu".
		Application.ExternalCall("menu");
	}

	/// <summary>
	/// Logs on every call and returns the half-width computed in Start.
	/// </summary>
	public virtual float getMidesW()
	{
		Debug.Log("GET MIDES");
		return Width_;
	}

	public virtual float getMidesH()
	{
		return Height_;
	}

	/// <summary>
	/// GameObject.Find only returns active objects, so each named object must exist and be active
	/// when this runs, or the next use of its field throws.
	/// </summary>
	public virtual void Setup()
	{
		// Tilts both cameras 20 degrees on x; First and Anar later take that tilt back out.
		cam.transform.Rotate(20f, 0f, 0f);
		cam2.transform.Rotate(20f, 0f, 0f);
		Fons = GameObject.Find("PivotFons");
		// With the 640x480 example, Width_ 320 gives 320/640*0.8 = 0.4, and Height_ 240 gives the
		// same scaley.
		scalex = Width_ / 640f * 0.8f;
		scaley = Height_ / 480f * 0.8f;
		Fons.transform.localScale = new Vector3(scalex, Fons.transform.localScale.y, Fons.transform.localScale.z);
		Fons.transform.localScale = new Vector3(Fons.transform.localScale.x, scaley, Fons.transform.localScale.z);
		// Parks the background 250 units above its on-screen height, the same spot removeFons
		// later returns it to.
		Fons.transform.position = new Vector3(Fons.transform.position.x, Height_ + 250f, Fons.transform.position.z);
		FonsPause = GameObject.Find("pivotFonsPause");
		FonsPause.transform.localScale = new Vector3(scalex, FonsPause.transform.localScale.y, FonsPause.transform.localScale.z);
		FonsPause.transform.localScale = new Vector3(FonsPause.transform.localScale.x, scaley, FonsPause.transform.localScale.z);
		// The pause background starts far below the view; putfonsPause and removefonsPause move it
		// later.
		FonsPause.transform.position = new Vector3(FonsPause.transform.position.x, -1f * Height_ - 2500f, FonsPause.transform.position.z);
		botonInstruccionesCentro = GameObject.Find("pivotDer");
		botonJugarCentro = GameObject.Find("pivotIzq");
		TituloCentro = GameObject.Find("pivotCen");
		// The title starts nearly invisible so First's ScaleTo can grow it to full size.
		TituloCentro.transform.localScale = new Vector3(0.001f, 0.001f, 0f);
		AppsAbajo = GameObject.Find("pivotAbjCen");
		// Slid up to -Height_ by First and back to -1000 by Tornar and anarInstrus.
		AppsAbajo.transform.position = new Vector3(AppsAbajo.transform.position.x, -1000f, AppsAbajo.transform.position.z);
		ArrIzq = GameObject.Find("pivotArrIzq");
		PivotIns1 = GameObject.Find("PivotIns1");
		PivotIns2 = GameObject.Find("PivotIns2");
		PivotIns3 = GameObject.Find("PivotIns3");
		volverInstrucs = GameObject.Find("volverBtn");
		volverInstrucs.transform.position = new Vector3(volverInstrucs.transform.position.x, -1f * Height_ - 300f, volverInstrucs.transform.position.z);
		instrusContainer = GameObject.Find("instrusCont");
		// The instruction container waits far right until anarInstrus slides it to x 0.
		instrusContainer.transform.position = new Vector3(Width_ + 2500f, instrusContainer.transform.position.y, instrusContainer.transform.position.z);
		historieta = GameObject.Find("historieta");
		skipIntro = GameObject.Find("pivotSkip");
		skipIntro.transform.position = new Vector3(Width_ + 1000f, skipIntro.transform.position.y, skipIntro.transform.position.z);
		// Starts rotated -90 and offscreen, the same state removeSkip returns it to, so putSkip
		// can spin and slide it in.
		skipIntro.transform.Rotate(new Vector3(0f, 0f, -90f));
		inGame = GameObject.Find("inGame");
		inGame.transform.position = new Vector3(inGame.transform.position.x, Height_ + 300f, inGame.transform.position.z);
		MenuPause = GameObject.Find("MenuPause");
		MenuPause.transform.position = new Vector3(Width_ + 1500f, MenuPause.transform.position.y, MenuPause.transform.position.z);
		PivotIns1_IG = GameObject.Find("PivotIns1IG");
		PivotIns2_IG = GameObject.Find("PivotIns2IG");
		PivotIns3_IG = GameObject.Find("PivotIns3IG");
		PivotSalir = GameObject.Find("PivotSalir");
		PivotSalir.transform.position = new Vector3(Width_ + 1500f, PivotSalir.transform.position.y, PivotSalir.transform.position.z);
		PivotIns1Salir = GameObject.Find("PivotIns1Salir");
		PivotIns2Salir = GameObject.Find("PivotIns2Salir");
		PivotIns3Salir = GameObject.Find("PivotIns3Salir");
		CartelaFin = GameObject.Find("cartelaFinal");
		PivotFin1 = GameObject.Find("PivotFin1");
		PivotFin2 = GameObject.Find("PivotFin2");
		PivotFin3 = GameObject.Find("PivotFin3");
		ButonMc = GameObject.Find("ButonMc");
		cuentatras1 = GameObject.Find("0_cuenta");
		cuentatras2 = GameObject.Find("1_cuenta");
		cuentatras3 = GameObject.Find("2_cuenta");
		// The countdown numbers start nearly zero-sized; cartela321 grows each one when shown.
		cuentatras1.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
		cuentatras2.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
		cuentatras3.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
		infrabarraObj = GameObject.Find("infrabarra");
		musicbt = GameObject.Find("music_bt");
	}

	/// <summary>
	/// Lowers the background to its visible height and slides in the main menu elements, some after
	/// short delays so they arrive in sequence.
	/// </summary>
	public virtual void First()
	{
		// Drops the background from Setup's parked Height_ + 250 to Height_ without animation.
		Fons.transform.position = new Vector3(Fons.transform.position.x, Height_, Fons.transform.position.z);
		Fons.transform.rotation = new Quaternion(0f, Fons.transform.rotation.y, Fons.transform.rotation.z, Fons.transform.rotation.w);
		Hashtable args = new Hashtable();
		args.Add("y", Height_ - 95f);
		args.Add("time", 1.5f);
		args.Add("delay", 0.4f);
		// iTween moves only the axes given in the hashtable, so each of these moves keeps the
		// object's other coordinates.
		iTween.MoveTo(ArrIzq, args);
		Hashtable args2 = new Hashtable();
		args2.Add("x", 325);
		args2.Add("time", 1.5f);
		iTween.MoveTo(botonInstruccionesCentro, args2);
		Hashtable args3 = new Hashtable();
		args3.Add("x", -280);
		args3.Add("time", 1.5f);
		iTween.MoveTo(botonJugarCentro, args3);
		Hashtable args4 = new Hashtable();
		// Grows the title from Setup's 0.001 scale to full size after 0.2 s.
		args4.Add("scale", new Vector3(1f, 1f, 0f));
		args4.Add("time", 1.5f);
		args4.Add("delay", 0.2f);
		iTween.ScaleTo(TituloCentro, args4);
		Hashtable args5 = new Hashtable();
		args5.Add("y", -1f * Height_);
		args5.Add("time", 1.5f);
		args5.Add("delay", 0.4f);
		iTween.MoveTo(AppsAbajo, args5);
		// Zeroes the x component of each camera's rotation quaternion, set by Setup's 20 degree
		// tilt.
		cam.transform.rotation = new Quaternion(0f, cam.transform.rotation.y, cam.transform.rotation.z, cam.transform.rotation.w);
		cam2.transform.rotation = new Quaternion(0f, cam2.transform.rotation.y, cam2.transform.rotation.z, cam2.transform.rotation.w);
	}

	/// <summary>
	/// Brings the main menu back: buttons to their menu x, the title upright and just under the top
	/// edge, the app strip up after 1.5 s and the camera pitch to 0 after 1 s.
	/// </summary>
	public virtual void Anar()
	{
		((SoundGestor)robotico.GetComponent(typeof(SoundGestor))).Playejar();
		Hashtable args = new Hashtable();
		args.Add("x", 325);
		args.Add("time", 1.5f);
		iTween.MoveTo(botonInstruccionesCentro, args);
		Hashtable args2 = new Hashtable();
		args2.Add("x", -280);
		args2.Add("time", 1.5f);
		iTween.MoveTo(botonJugarCentro, args2);
		Hashtable args3 = new Hashtable();
		args3.Add("x", 0f);
		args3.Add("time", 1.5f);
		// RotateTo with x 0 turns the title upright again after Tornar or anarInstrus tipped it to
		// -90.
		iTween.RotateTo(TituloCentro, args3);
		Hashtable args4 = new Hashtable();
		args4.Add("y", Height_ - 150f);
		args4.Add("time", 1.5f);
		iTween.MoveTo(TituloCentro, args4);
		Hashtable args5 = new Hashtable();
		args5.Add("y", -1f * Height_);
		args5.Add("time", 1.5f);
		args5.Add("delay", 1.5f);
		iTween.MoveTo(AppsAbajo, args5);
		Hashtable args6 = new Hashtable();
		args6.Add("x", 0);
		args6.Add("time", 1.5f);
		args6.Add("delay", 1);
		args6.Add("easetype", "Linear");
		// Linear easing keeps the camera turn at a constant rate.
		iTween.RotateTo(cam, args6);
	}

	/// <summary>
	/// Clears the main menu for the intro: buttons slide to +/-2000, the title tips back and rises,
	/// and the app strip drops to -1000.
	/// </summary>
	public virtual void Tornar()
	{
		((SoundGestor)robotico.GetComponent(typeof(SoundGestor))).Playejar();
		Hashtable args = new Hashtable();
		args.Add("x", 2000);
		args.Add("time", 1.5f);
		iTween.MoveTo(botonInstruccionesCentro, args);
		Hashtable args2 = new Hashtable();
		args2.Add("x", -2000);
		args2.Add("time", 1.5f);
		iTween.MoveTo(botonJugarCentro, args2);
		Hashtable args3 = new Hashtable();
		args3.Add("x", -90f);
		args3.Add("time", 1.5f);
		iTween.RotateTo(TituloCentro, args3);
		Hashtable args4 = new Hashtable();
		args4.Add("y", Height_ + 500f);
		args4.Add("time", 1.5f);
		iTween.MoveTo(TituloCentro, args4);
		Hashtable args5 = new Hashtable();
		args5.Add("y", -1000);
		args5.Add("time", 1.5f);
		iTween.MoveTo(AppsAbajo, args5);
	}

	/// <summary>
	/// Clears the main menu like Tornar, then slides in the instruction container, flips the middle
	/// card and raises the back button.
	/// </summary>
	public virtual void anarInstrus()
	{
		((SoundGestor)robotico.GetComponent(typeof(SoundGestor))).Playejar();
		Hashtable args = new Hashtable();
		args.Add("x", 2000);
		args.Add("time", 1.5f);
		iTween.MoveTo(botonInstruccionesCentro, args);
		Hashtable args2 = new Hashtable();
		args2.Add("x", -2000);
		args2.Add("time", 1.5f);
		iTween.MoveTo(botonJugarCentro, args2);
		Hashtable args3 = new Hashtable();
		args3.Add("x", -90f);
		args3.Add("time", 1.5f);
		iTween.RotateTo(TituloCentro, args3);
		Hashtable args4 = new Hashtable();
		args4.Add("y", Height_ + 500f);
		args4.Add("time", 1.5f);
		iTween.MoveTo(TituloCentro, args4);
		Hashtable args5 = new Hashtable();
		args5.Add("y", -1000);
		args5.Add("time", 1.5f);
		iTween.MoveTo(AppsAbajo, args5);
		Hashtable args6 = new Hashtable();
		args6.Add("x", 0);
		args6.Add("time", 1.5f);
		// The container travels from Setup's Width_ + 2500 to x 0.
		iTween.MoveTo(instrusContainer, args6);
		Hashtable args7 = new Hashtable();
		args7.Add("z", 180);
		args7.Add("time", 0.25f);
		args7.Add("delay", 0.5f);
		// When the 180 degree turn ends, rotarCartela continues the flip; the callback is looked
		// up by name on this gameObject.
		args7.Add("oncomplete", "rotarCartela");
		args7.Add("oncompletetarget", gameObject);
		args7.Add("easetype", "Linear");
		iTween.RotateTo(PivotIns2, args7);
		Hashtable args8 = new Hashtable();
		args8.Add("y", -1f * Height_ + 161f);
		args8.Add("delay", 1);
		args8.Add("time", 1);
		// Raises the back button to 161 units above the bottom edge, starting after the container
		// has mostly arrived.
		iTween.MoveTo(volverInstrucs, args8);
	}

	/// <summary>
	/// Undoes anarInstrus and returns to the screen the instructions were opened from.
	/// </summary>
	public virtual void tornarInstrus()
	{
		((SoundGestor)robotico.GetComponent(typeof(SoundGestor))).Playejar();
		// From the main menu (inMenu false) the menu is rebuilt with Anar; from pause the pause
		// panel comes back.
		if (!inMenu)
		{
			Anar();
		}
		else
		{
			MenuPauseVenir();
		}
		Hashtable args = new Hashtable();
		args.Add("y", -1f * Height_ - 300f);
		args.Add("time", 1);
		iTween.MoveTo(volverInstrucs, args);
		Hashtable args2 = new Hashtable();
		args2.Add("z", 180);
		args2.Add("time", 1f);
		// Turns the third card back to 180, the reverse of rotarCartela's turn to 0.
		iTween.RotateTo(PivotIns3, args2);
		Hashtable args3 = new Hashtable();
		args3.Add("z", 180);
		args3.Add("time", 0.25f);
		args3.Add("delay", 0.1f);
		// After the middle card reaches 180, rotarCartelaInvert settles it at 80.
		args3.Add("oncomplete", "rotarCartelaInvert");
		args3.Add("oncompletetarget", gameObject);
		args3.Add("easetype", "Linear");
		iTween.RotateTo(PivotIns2, args3);
		Hashtable args4 = new Hashtable();
		args4.Add("x", Width_ + 2500f);
		args4.Add("time", 2);
		args4.Add("delay", 0.5f);
		iTween.MoveTo(instrusContainer, args4);
	}

	/// <summary>
	/// Second step of the card flip from anarInstrus: the middle card goes on to 359 and, after 0.1
	/// s, the third card turns to 0.
	/// </summary>
	public virtual void rotarCartela()
	{
		Hashtable args = new Hashtable();
		args.Add("z", 359);
		args.Add("time", 0.25f);
		args.Add("easetype", "Linear");
		iTween.RotateTo(PivotIns2, args);
		Hashtable args2 = new Hashtable();
		args2.Add("z", 0);
		args2.Add("delay", 0.1f);
		args2.Add("time", 1f);
		iTween.RotateTo(PivotIns3, args2);
	}

	/// <summary>
	/// Final step of tornarInstrus's card reversal, leaving the middle card at 80 degrees.
	/// </summary>
	public virtual void rotarCartelaInvert()
	{
		Hashtable args = new Hashtable();
		args.Add("z", 80);
		args.Add("time", 0.25f);
		args.Add("easetype", "Linear");
		iTween.RotateTo(PivotIns2, args);
	}

	/// <summary>
	/// Dispatches a clicked button's name through a chain of string comparisons; only one branch
	/// runs, and a name matching none does nothing.
	/// </summary>
	public virtual void clickGestor(string NameClick)
	{
		// After whichever branch runs, including for unknown names, the click sound at the end
		// always plays.
		if (!(NameClick == "boton_jugar"))
		{
			if (!(NameClick == "boton_instrus"))
			{
				if (!(NameClick == "Volver_instrus"))
				{
					if (!(NameClick == "AppStore"))
					{
						if (!(NameClick == "GooStore"))
						{
							if (!(NameClick == "pantalla_completa"))
							{
								if (!(NameClick == "pantalla_c_ingame"))
								{
									if (!(NameClick == "Silence"))
									{
										if (!(NameClick == "skip_intro"))
										{
											if (!(NameClick == "pause_bt"))
											{
												if (!(NameClick == "reanudar_bm"))
												{
													if (!(NameClick == "reiniciar_bm"))
													{
														if (!(NameClick == "instrucciones_bm"))
														{
															if (!(NameClick == "music_bt"))
															{
																if (!(NameClick == "sonido_bt"))
																{
																	if (!(NameClick == "salir_bm"))
																	{
																		if (!(NameClick == "Si_bt"))
																		{
																			if (!(NameClick == "No_bt"))
																			{
																				if (!(NameClick == "VolverMenuFin_bm"))
																				{
																					// Replays from the end card: restarts hero and
																					// score, starts the countdown, takes away the end
																					// card and hides the timer bar.
																					if (NameClick == "VolverJugarFin_bm")
																					{
																						((ControlHero)GameObject.Find("personatge").GetComponent(typeof(ControlHero))).reiniciar2();
																						((pointsGestor)GetComponent(typeof(pointsGestor))).reiniciar();
																						((pointsGestor)GetComponent(typeof(pointsGestor))).volverPuntuar();
																						cartela321();
																						CartFinJuegoVenirVolver();
																						cartelaTimerFuera();
																					}
																				}
																				else
																				{
																					// Both "VolverMenuFin_bm" and "Si_bt" reload the
																					// "Start" scene, which runs this controller's Start
																					// again.
																					Application.LoadLevel("Start");
																				}
																			}
																			else
																			{
																				// Answering no to the exit question puts the exit
																				// card away and shows the pause menu again.
																				cartelaSalirVolver();
																				MenuPauseVenir();
																			}
																		}
																		else
																		{
																			Application.LoadLevel("Start");
																		}
																	}
																	else
																	{
																		// The exit question replaces the pause menu on
																		// screen.
																		cartelaSalir();
																		MenuPauseVolver();
																	}
																}
																else
																{
																	Debug.Log("AUDIO BT");
																	// First press with silenceAudios true mutes the
																	// effects and sets it false; the next press reverses
																	// both.
																	if (silenceAudios)
																	{
																		controlAudiosOff();
																		silenceAudios = false;
																	}
																	else
																	{
																		controlAudiosOn();
																		silenceAudios = true;
																	}
																}
															}
															else
															{
																Debug.Log("musicaGeneral " + musicaGeneral);
																// Uses the in-game track when turning music back on,
																// unlike the "Silence" branch, which uses the menu
																// track.
																if (musicaGeneral)
																{
																	controlMusicaOff();
																	musicaGeneral = false;
																}
																else
																{
																	controlMusicaOnGame();
																	musicaGeneral = true;
																}
															}
														}
														else
														{
															// Opens the instructions from pause; inMenu is still
															// true, so tornarInstrus will return to the pause
															// menu.
															MenuPauseVolver();
															anarInstrus();
														}
													}
													else
													{
														// Clearing jocPaused first makes the countdown's end
														// call comenzar for a fresh run instead of resuming.
														jocPaused = false;
														((ControlHero)GameObject.Find("personatge").GetComponent(typeof(ControlHero))).reiniciar2();
														((pointsGestor)GetComponent(typeof(pointsGestor))).reiniciar();
														((pointsGestor)GetComponent(typeof(pointsGestor))).volverPuntuar();
														MenuPauseVolver();
														cartela321();
													}
												}
												else
												{
													// Resume: jocPaused stays true, so when the
													// countdown finishes foradePla calls pausarGame,
													// which takes the resume path.
													MenuPauseVolver();
													cartela321();
												}
											}
											else
											{
												// inMenu is set before pausing so instruction
												// screens opened from pause come back to it.
												inMenu = true;
												pausarGame();
											}
										}
										else
										{
											((SoundGestor)robotico.GetComponent(typeof(SoundGestor))).Playejar();
											((vinyetas)historieta.GetComponent(typeof(vinyetas))).fiVinyetes();
										}
									}
									else if (musicaGeneral)
									{
										// Menu-screen music toggle: besides switching the menu
										// track, it swaps the graphic on music_bt to match.
										controlMusicaOff();
										((ClickSimple)musicbt.GetComponent(typeof(ClickSimple))).changeGraficaTrue();
										musicaGeneral = false;
									}
									else
									{
										controlMusicaOnMenu();
										((ClickSimple)musicbt.GetComponent(typeof(ClickSimple))).changeGraficaFalse();
										musicaGeneral = true;
									}
								}
								else if (Screen.fullScreen)
								{
									// "pantalla_completa" and "pantalla_c_ingame" both flip
									// fullscreen to the opposite of its current state.
									Screen.fullScreen = false;
								}
								else
								{
									Screen.fullScreen = true;
								}
							}
							else if (Screen.fullScreen)
							{
								Screen.fullScreen = false;
							}
							else
							{
								Screen.fullScreen = true;
							}
						}
						else
						{
							// Opens the address from the constructor in the platform's browser or
							// store handler.
							Application.OpenURL(urlGoo);
						}
					}
					else
					{
						Application.OpenURL(urlStor);
					}
				}
				else
				{
					tornarInstrus();
				}
			}
			else
			{
				anarInstrus();
			}
		}
		else
		{
			// Starting play clears the menu, starts the intro panels on historieta and shows the
			// skip button.
			Tornar();
			((vinyetas)historieta.GetComponent(typeof(vinyetas))).moureInicials();
			putSkip();
		}
		((SoundGestor)clickSound.GetComponent(typeof(SoundGestor))).Playejar();
	}

	/// <summary>
	/// Plays the SoundGestor on the active object with the given name; the object must exist and
	/// carry that component.
	/// </summary>
	public virtual void controlSonidos(string name)
	{
		GameObject sonido = GameObject.Find(name);
		((SoundGestor)sonido.GetComponent(typeof(SoundGestor))).Playejar();
	}

	/// <summary>
	/// Plays the sound held by agujero.
	/// </summary>
	public virtual void controlForat()
	{
		((SoundGestor)agujero.GetComponent(typeof(SoundGestor))).Playejar();
	}

	/// <summary>
	/// Calls AudioGestion(false, true) on the menu track and (false, false) on the in-game track;
	/// controlMusicaOnGame swaps those, and controlMusicaOff passes false to both.
	/// </summary>
	public virtual void controlMusicaOnMenu()
	{
		((SoundGestor)musica.GetComponent(typeof(SoundGestor))).AudioGestion(false, true);
		((SoundGestor)audioInGame.GetComponent(typeof(SoundGestor))).AudioGestion(false, false);
	}

	public virtual void controlMusicaOnGame()
	{
		((SoundGestor)musica.GetComponent(typeof(SoundGestor))).AudioGestion(false, false);
		((SoundGestor)audioInGame.GetComponent(typeof(SoundGestor))).AudioGestion(false, true);
	}

	/// <summary>
	/// Used by both music toggles to silence the menu track and the in-game track together.
	/// </summary>
	public virtual void controlMusicaOff()
	{
		((SoundGestor)musica.GetComponent(typeof(SoundGestor))).AudioGestion(false, false);
		((SoundGestor)audioInGame.GetComponent(typeof(SoundGestor))).AudioGestion(false, false);
	}

	/// <summary>
	/// Calls VolumSi on each direct child of Sonidos; every child needs a SoundGestor, since a
	/// missing one makes the cast yield null and the call throw.
	/// </summary>
	public virtual void controlAudiosOn()
	{
		foreach (Transform child in Sonidos.transform)
		{
			// Logs each child's SoundGestor before using it.
			Debug.Log(child.gameObject.GetComponent(typeof(SoundGestor)));
			((SoundGestor)child.gameObject.GetComponent(typeof(SoundGestor))).VolumSi();
		}
	}

	public virtual void controlAudiosOff()
	{
		foreach (Transform child in Sonidos.transform)
		{
			Debug.Log(child.gameObject.GetComponent(typeof(SoundGestor)));
			((SoundGestor)child.gameObject.GetComponent(typeof(SoundGestor))).VolumNo();
		}
	}

	/// <summary>
	/// Shows the exit question card: slides it to x -102 in 0.2 s, then spins its middle card, with
	/// cartelaSalirNyapa finishing the spin.
	/// </summary>
	public virtual void cartelaSalir()
	{
		Hashtable args = new Hashtable();
		args.Add("x", -102);
		args.Add("time", 0.2f);
		iTween.MoveTo(PivotSalir, args);
		Hashtable args2 = new Hashtable();
		args2.Add("z", 250);
		args2.Add("time", 0.1f);
		args2.Add("delay", 0.1f);
		// Called by name when the 250 degree turn ends.
		args2.Add("oncomplete", "cartelaSalirNyapa");
		args2.Add("oncompletetarget", gameObject);
		args2.Add("easetype", "Linear");
		iTween.RotateTo(PivotIns2Salir, args2);
	}

	/// <summary>
	/// Completes the exit card's entry: middle card on to 359 and third card to 0, the same
	/// two-step spin used by the pause and end cards.
	/// </summary>
	public virtual void cartelaSalirNyapa()
	{
		Hashtable args = new Hashtable();
		args.Add("z", 359);
		args.Add("time", 0.1f);
		args.Add("easetype", "Linear");
		iTween.RotateTo(PivotIns2Salir, args);
		Hashtable args2 = new Hashtable();
		args2.Add("z", 0);
		args2.Add("time", 0.1f);
		iTween.RotateTo(PivotIns3Salir, args2);
	}

	/// <summary>
	/// Takes the exit card away: slides it right and turns its cards out, then
	/// cartelaSalirVolverNyapa runs the second half.
	/// </summary>
	public virtual void cartelaSalirVolver()
	{
		Debug.Log("NO SALGAAAAAAS");
		Hashtable args = new Hashtable();
		args.Add("x", Width_ + 1500f);
		args.Add("time", 0.2f);
		iTween.MoveTo(PivotSalir, args);
		Hashtable args2 = new Hashtable();
		args2.Add("z", 250);
		args2.Add("time", 0.25f);
		iTween.RotateTo(PivotIns2Salir, args2);
		Hashtable args3 = new Hashtable();
		args3.Add("z", 75);
		args3.Add("time", 0.25f);
		args3.Add("oncomplete", "cartelaSalirVolverNyapa");
		args3.Add("oncompletetarget", gameObject);
		args3.Add("easetype", "Linear");
		iTween.RotateTo(PivotIns3Salir, args3);
	}

	/// <summary>
	/// Second half of the exit card's removal; the delayed move leaves the card at Width_ + 500.
	/// </summary>
	public virtual void cartelaSalirVolverNyapa()
	{
		Hashtable args = new Hashtable();
		args.Add("z", 95);
		args.Add("time", 1f);
		iTween.RotateTo(PivotIns2Salir, args);
		Hashtable args2 = new Hashtable();
		args2.Add("z", -180);
		args2.Add("time", 0.25f);
		iTween.RotateTo(PivotIns3Salir, args2);
		Hashtable args3 = new Hashtable();
		args3.Add("x", Width_ + 500f);
		args3.Add("time", 2);
		args3.Add("delay", 0.5f);
		iTween.MoveTo(PivotSalir, args3);
	}

	/// <summary>
	/// Toggles between paused and running according to jocPaused; pausing shows the pause menu and
	/// background and stops hero and scoring, resuming reverses each of those.
	/// </summary>
	public virtual void pausarGame()
	{
		// Resume path; it returns early so the pause steps below never run on the same call.
		if (jocPaused)
		{
			((ControlHero)GameObject.Find("personatge").GetComponent(typeof(ControlHero))).ReplayJoc();
			((pointsGestor)GetComponent(typeof(pointsGestor))).volverPuntuar();
			jocPaused = false;
			removefonsPause();
			activaButtIngame();
			inMenu = false;
			return;
		}
		// Pause path; the pause button is disabled so it cannot be pressed again while the menu is
		// up.
		MenuPauseVenir();
		desactivaButtIngame();
		putfonsPause();
		((ControlHero)GameObject.Find("personatge").GetComponent(typeof(ControlHero))).pausarJoc();
		((pointsGestor)GetComponent(typeof(pointsGestor))).pausePuntuar();
		jocPaused = true;
	}

	/// <summary>
	/// Slides the pause menu in to x -102 and spins its middle card, with MenuPauseVenirNyapa
	/// finishing the spin.
	/// </summary>
	public virtual void MenuPauseVenir()
	{
		((SoundGestor)robotico.GetComponent(typeof(SoundGestor))).Playejar();
		Hashtable args = new Hashtable();
		args.Add("x", -102);
		args.Add("time", 0.2f);
		iTween.MoveTo(MenuPause, args);
		Hashtable args2 = new Hashtable();
		args2.Add("z", 250);
		args2.Add("time", 0.1f);
		args2.Add("delay", 0.1f);
		args2.Add("oncomplete", "MenuPauseVenirNyapa");
		args2.Add("oncompletetarget", gameObject);
		args2.Add("easetype", "Linear");
		iTween.RotateTo(PivotIns2_IG, args2);
	}

	public virtual void MenuPauseVenirNyapa()
	{
		Hashtable args = new Hashtable();
		args.Add("z", 359);
		args.Add("time", 0.1f);
		args.Add("easetype", "Linear");
		iTween.RotateTo(PivotIns2_IG, args);
		Hashtable args2 = new Hashtable();
		args2.Add("z", 0);
		args2.Add("time", 0.1f);
		iTween.RotateTo(PivotIns3_IG, args2);
	}

	/// <summary>
	/// Turns the pause menu cards away; the callback then slides the panel to Width_ + 1000.
	/// </summary>
	public virtual void MenuPauseVolver()
	{
		((SoundGestor)robotico.GetComponent(typeof(SoundGestor))).Playejar();
		Hashtable args = new Hashtable();
		args.Add("z", 250);
		args.Add("time", 0.25f);
		iTween.RotateTo(PivotIns2_IG, args);
		Hashtable args2 = new Hashtable();
		args2.Add("z", 75);
		args2.Add("time", 0.25f);
		args2.Add("oncomplete", "MenuPauseVolverNyapa");
		args2.Add("oncompletetarget", gameObject);
		args2.Add("easetype", "Linear");
		iTween.RotateTo(PivotIns3_IG, args2);
	}

	/// <summary>
	/// Second half of the pause menu's removal, after the third card reaches 75 degrees.
	/// </summary>
	public virtual void MenuPauseVolverNyapa()
	{
		Hashtable args = new Hashtable();
		args.Add("z", 95);
		args.Add("time", 1f);
		iTween.RotateTo(PivotIns2_IG, args);
		Hashtable args2 = new Hashtable();
		args2.Add("z", -180);
		args2.Add("time", 0.25f);
		iTween.RotateTo(PivotIns3_IG, args2);
		Hashtable args3 = new Hashtable();
		args3.Add("x", Width_ + 1000f);
		args3.Add("time", 2);
		args3.Add("delay", 0.25f);
		iTween.MoveTo(MenuPause, args3);
	}

	/// <summary>
	/// Enables the "pause_bt" button through its ClickSimple component; desactivaButtIngame below
	/// disables it.
	/// </summary>
	public virtual void activaButtIngame()
	{
		((ClickSimple)GameObject.Find("pause_bt").GetComponent(typeof(ClickSimple))).activateButt();
	}

	public virtual void desactivaButtIngame()
	{
		((ClickSimple)GameObject.Find("pause_bt").GetComponent(typeof(ClickSimple))).deactivateButt();
	}

	/// <summary>
	/// Moves the pause background onto the view centre at z -100; removefonsPause drops it to y
	/// -2800.
	/// </summary>
	public virtual void putfonsPause()
	{
		FonsPause.transform.position = new Vector3(0f, 0f, -100f);
	}

	public virtual void removefonsPause()
	{
		FonsPause.transform.position = new Vector3(0f, -2800f, -100f);
	}

	/// <summary>
	/// Returns the skip button to Setup's offscreen, -90 degree state.
	/// </summary>
	public virtual void removeSkip()
	{
		Hashtable args = new Hashtable();
		args.Add("x", Width_ + 1000f);
		args.Add("time", 1.5f);
		iTween.MoveTo(skipIntro, args);
		Hashtable args2 = new Hashtable();
		args2.Add("z", -90);
		args2.Add("time", 1.5f);
		iTween.RotateTo(skipIntro, args2);
	}

	/// <summary>
	/// Slides the skip button to the right edge (x = Width_) while turning it upright.
	/// </summary>
	public virtual void putSkip()
	{
		Hashtable args = new Hashtable();
		args.Add("x", Width_);
		args.Add("time", 1);
		iTween.MoveTo(skipIntro, args);
		Hashtable args2 = new Hashtable();
		args2.Add("z", 0);
		args2.Add("time", 1f);
		iTween.RotateTo(skipIntro, args2);
	}

	/// <summary>
	/// Lowers the background to Height_ and turns it flat (x 0); removeFons reverses this to
	/// Height_ + 250 and 90 degrees.
	/// </summary>
	public virtual void putfons()
	{
		Hashtable args = new Hashtable();
		args.Add("y", Height_);
		args.Add("time", 1.5f);
		iTween.MoveTo(Fons, args);
		Hashtable args2 = new Hashtable();
		args2.Add("x", 0);
		args2.Add("time", 1.5f);
		iTween.RotateTo(Fons, args2);
	}

	public virtual void removeFons()
	{
		Hashtable args = new Hashtable();
		args.Add("y", Height_ + 250f);
		args.Add("time", 1.5f);
		iTween.MoveTo(Fons, args);
		Hashtable args2 = new Hashtable();
		args2.Add("x", 90);
		args2.Add("time", 1.5f);
		iTween.RotateTo(Fons, args2);
	}

	/// <summary>
	/// Lifts the top-left strip from First's Height_ - 95 to Height_ + 172, above the top edge.
	/// </summary>
	public virtual void removePantCompISound()
	{
		Hashtable args = new Hashtable();
		args.Add("y", Height_ + 172f);
		args.Add("time", 1.5f);
		iTween.MoveTo(ArrIzq, args);
	}

	/// <summary>
	/// Drops the in-game bar from its parked Height_ + 300 to y 0.
	/// </summary>
	public virtual void MenuIngameIn()
	{
		((SoundGestor)robotico.GetComponent(typeof(SoundGestor))).Playejar();
		Hashtable args = new Hashtable();
		args.Add("y", 0);
		args.Add("time", 1.5f);
		// Scoring starts only when the bar has finished arriving, through empiezaPuntuar.
		args.Add("oncomplete", "empiezaPuntuar");
		args.Add("oncompletetarget", gameObject);
		iTween.MoveTo(inGame, args);
	}

	public virtual void empiezaPuntuar()
	{
		((pointsGestor)GetComponent(typeof(pointsGestor))).empezarPuntuar();
	}

	/// <summary>
	/// Sends the in-game bar back to the parked height Setup gave it.
	/// </summary>
	public virtual void MenuIngameOut()
	{
		((SoundGestor)robotico.GetComponent(typeof(SoundGestor))).Playejar();
		Hashtable args = new Hashtable();
		args.Add("y", Height_ + 300f);
		args.Add("time", 1.5f);
		iTween.MoveTo(inGame, args);
	}

	/// <summary>
	/// Switches from the menu to play: clears background, skip button and top-left strip, then
	/// starts play.
	/// </summary>
	public virtual void TransitionScenes()
	{
		removeFons();
		removeSkip();
		removePantCompISound();
		jugar();
		// The in-game track starts only if music is on, so a mute chosen in the menu stays in
		// effect.
		if (musicaGeneral)
		{
			controlMusicaOnGame();
		}
	}

	/// <summary>
	/// Brings in the in-game bar and calls moverCamInicio on the hero object "personatge".
	/// </summary>
	public virtual void jugar()
	{
		MenuIngameIn();
		((ControlHero)GameObject.Find("personatge").GetComponent(typeof(ControlHero))).moverCamInicio();
		Debug.Log("JUGAR!!!!");
	}

	/// <summary>
	/// Shows the end-of-game card: ButonMc to y 115, the card to the origin, then the same two-step
	/// card spin as the other panels.
	/// </summary>
	public virtual void CartFinJuegoVenir()
	{
		((SoundGestor)robotico.GetComponent(typeof(SoundGestor))).Playejar();
		Hashtable args = new Hashtable();
		args.Add("y", 115);
		args.Add("time", 0.5f);
		iTween.MoveTo(ButonMc, args);
		Hashtable args2 = new Hashtable();
		args2.Add("x", 0);
		args2.Add("y", 0);
		args2.Add("time", 0.2f);
		iTween.MoveTo(CartelaFin, args2);
		Hashtable args3 = new Hashtable();
		args3.Add("z", 250);
		args3.Add("time", 0.1f);
		args3.Add("delay", 0.1f);
		args3.Add("oncomplete", "CartFinJuegoVenirNyapa");
		args3.Add("oncompletetarget", gameObject);
		args3.Add("easetype", "Linear");
		iTween.RotateTo(PivotFin2, args3);
	}

	public virtual void CartFinJuegoVenirNyapa()
	{
		Hashtable args = new Hashtable();
		args.Add("z", 359);
		args.Add("time", 0.1f);
		args.Add("easetype", "Linear");
		iTween.RotateTo(PivotFin2, args);
		Hashtable args2 = new Hashtable();
		args2.Add("z", 0);
		args2.Add("time", 0.1f);
		iTween.RotateTo(PivotFin3, args2);
	}

	/// <summary>
	/// Turns the end card away; its callback moves ButonMc and the card offscreen.
	/// </summary>
	public virtual void CartFinJuegoVenirVolver()
	{
		((SoundGestor)robotico.GetComponent(typeof(SoundGestor))).Playejar();
		Hashtable args = new Hashtable();
		args.Add("z", 250);
		args.Add("time", 0.25f);
		iTween.RotateTo(PivotFin2, args);
		Hashtable args2 = new Hashtable();
		args2.Add("z", 75);
		args2.Add("time", 0.25f);
		args2.Add("oncomplete", "CartFinJuegoVenirVolverNyapa");
		args2.Add("oncompletetarget", gameObject);
		args2.Add("easetype", "Linear");
		iTween.RotateTo(PivotFin3, args2);
	}

	/// <summary>
	/// Second half of the end card's removal: ButonMc drops to -1500 and the card goes to Width_ +
	/// 1000 after 0.25 s.
	/// </summary>
	public virtual void CartFinJuegoVenirVolverNyapa()
	{
		Hashtable args = new Hashtable();
		args.Add("y", -1500);
		args.Add("time", 1);
		iTween.MoveTo(ButonMc, args);
		Hashtable args2 = new Hashtable();
		args2.Add("z", 95);
		args2.Add("time", 1f);
		iTween.RotateTo(PivotFin2, args2);
		Hashtable args3 = new Hashtable();
		args3.Add("z", -180);
		args3.Add("time", 0.25f);
		iTween.RotateTo(PivotFin3, args3);
		Hashtable args4 = new Hashtable();
		args4.Add("x", Width_ + 1000f);
		args4.Add("time", 2);
		args4.Add("delay", 0.25f);
		iTween.MoveTo(CartelaFin, args4);
	}

	/// <summary>
	/// Shows one countdown number: it grows in 0.5 s, shrinks in 0.5 s through tornarNum, then
	/// foradePla moves on, so the 2-1-0 sequence takes about 3 s; it relies on the shared
	/// contarTras, so only one countdown should run at a time.
	/// </summary>
	public virtual void cartela321()
	{
		// With contarTras 2 this finds "2_cuenta", the object Setup stored in cuentatras3.
		GameObject cuenta = GameObject.Find(contarTras + "_cuenta");
		cuenta.transform.position = new Vector3(-20f, 4f, -200f);
		Hashtable args = new Hashtable();
		args.Add("x", 1);
		args.Add("y", 1);
		args.Add("z", 1);
		args.Add("time", 0.5f);
		args.Add("oncomplete", "tornarNum");
		args.Add("oncompletetarget", gameObject);
		// The number's GameObject is passed on to the callback so tornarNum shrinks that same
		// object.
		args.Add("oncompleteparams", cuenta);
		iTween.ScaleTo(cuenta, args);
	}

	/// <summary>
	/// Shrinks the number back to 0.001 and hands the same object to foradePla.
	/// </summary>
	public virtual void tornarNum(GameObject obj)
	{
		Hashtable args = new Hashtable();
		args.Add("x", 0.001f);
		args.Add("y", 0.001f);
		args.Add("z", 0.001f);
		args.Add("time", 0.5f);
		args.Add("oncomplete", "foradePla");
		args.Add("oncompletetarget", gameObject);
		args.Add("oncompleteparams", obj);
		iTween.ScaleTo(obj, args);
	}

	/// <summary>
	/// Hides the finished number and either shows the next one or ends the countdown.
	/// </summary>
	public virtual void foradePla(GameObject obj)
	{
		obj.transform.position = new Vector3(obj.transform.position.x, -1500, obj.transform.position.z);
		// When 0 has been shown the countdown is over; otherwise contarTras steps down and
		// cartela321 shows the next number.
		if (contarTras == 0)
		{
			// A countdown started from the resume click ends in pausarGame's resume path; one
			// started with jocPaused false calls comenzar on the hero instead.
			if (jocPaused)
			{
				jocPaused = true;
				pausarGame();
			}
			else
			{
				Debug.Log("REINICIO JUEGO INMENU");
				((ControlHero)GameObject.Find("personatge").GetComponent(typeof(ControlHero))).comenzar();
			}
			// The pause background is dropped whichever way the countdown ended.
			removefonsPause();
			// Resets the counter so the next countdown again starts at "2_cuenta".
			contarTras = 2;
		}
		else
		{
			// For example 2 becomes 1, and the recursive call finds "1_cuenta".
			contarTras--;
			cartela321();
		}
	}

	/// <summary>
	/// Chooses the sprite "infrabarra_2" when cansat is true and "infrabarra_1" otherwise, then
	/// shows the timer bar at (-305, 380).
	/// </summary>
	public virtual void cartelaTimer(bool cansat)
	{
		// The sprite is changed on "infrabarra_copy", while the object moved below is
		// "infrabarra".
		tk2dSprite sprite = (tk2dSprite)GameObject.Find("infrabarra_copy").GetComponent("tk2dSprite");
		if (cansat)
		{
			sprite.spriteId = sprite.GetSpriteIdByName("infrabarra_2");
		}
		else
		{
			sprite.spriteId = sprite.GetSpriteIdByName("infrabarra_1");
		}
		// x and y are set in two steps, each keeping the other coordinates, ending at (-305, 380).
		infrabarraObj.transform.position = new Vector3(-305f, infrabarraObj.transform.position.y, infrabarraObj.transform.position.z);
		infrabarraObj.transform.position = new Vector3(infrabarraObj.transform.position.x, 380f, infrabarraObj.transform.position.z);
	}

	/// <summary>
	/// Hides the timer bar by moving it to (-305, -2500).
	/// </summary>
	public virtual void cartelaTimerFuera()
	{
		infrabarraObj.transform.position = new Vector3(-305f, infrabarraObj.transform.position.y, infrabarraObj.transform.position.z);
		infrabarraObj.transform.position = new Vector3(infrabarraObj.transform.position.x, -2500f, infrabarraObj.transform.position.z);
	}

	/// <summary>
	/// Resets score and hero, clears the pause state and flags, re-enables the pause button and
	/// brings the in-game bar back, which restarts scoring when it lands.
	/// </summary>
	public virtual void ReiniciarTodo()
	{
		((pointsGestor)GetComponent(typeof(pointsGestor))).reiniciar();
		((ControlHero)GameObject.Find("personatge").GetComponent(typeof(ControlHero))).reiniciar();
		jocPaused = false;
		removefonsPause();
		activaButtIngame();
		inMenu = false;
		((pointsGestor)GetComponent(typeof(pointsGestor))).volverPuntuar();
		// Scoring was reset above, and MenuIngameIn's completion callback calls empiezaPuntuar to
		// start it again.
		MenuIngameIn();
		removeFons();
		cartelaTimerFuera();
	}

	public virtual void Main()
	{
	}
}
