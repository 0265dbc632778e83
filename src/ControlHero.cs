/*
 * Drives a runner hero forward along z and handles its lanes, jumps, pickups, deaths and finish.
 * Once iniciado is set by comenzar, reiniciar or ReplayJoc, Update pushes the body forward, plays
 * idle and push animations, moves it between three lanes at x -2, 0 and 2, and fires jumps.
 * Collisions and triggers send pickups, holes, "Dead" obstacles and the finish line to the
 * ClicksController and pointsGestor components on the "Menu" object, which Start looks up.
 * HeroDead and enanizacion both end in FinJuego, which reports ganado and anyosRecorridos to
 * pointsGestor.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ControlHero : MonoBehaviour {
  /// <summary>
  /// Cleared for 0.25 s by moveLeft and moveRight, so a held key changes lane at most once per
  /// quarter second.
  /// </summary>
  public bool canMove = true;
  public bool cansalt = true;
  /// <summary>
  /// Target lane x, always -2, 0 or 2; Update eases the hero toward it.
  /// </summary>
  public int heroX = 0;
  public bool iscollision = false;
  public Camera cam;
  public GameObject camObj;
  /// <summary>
  /// Set while HeroDead runs so OnCollisionEnter ignores further hits; reiniciar clears it.
  /// </summary>
  public bool respawn = false;
  public bool iniciado;
  public float maxAcc = 0.2f;
  public float acc;
  /// <summary>
  /// Ground height; the camera tween, the landing test and the respawn height all derive from it.
  /// </summary>
  public int posY = -100;
  public GameObject MenuObj;
  public int numberOfObjects=1;
  public int anyos;
  public string anyostring;
  public GameObject skate;
  public GameObject person;
  public GameObject personatge;
  public bool darvelocidad;
  public bool isjumping;
  /// <summary>
  /// Frame counter; after more than 200 frames, the next time no animation is playing, "Impuls"
  /// plays.
  /// </summary>
  public int tempsImpuls;
  public int VelInici;
  public bool ganado;
  /// <summary>
  /// z velocity saved by pausarJoc and restored by ReplayJoc.
  /// </summary>
  public float guardaAcc;
  public int anyosRecorridos;
  public GameObject bonusObj;
  public bool comensat;
  public bool recien_saltado;
  
  public Gestos touch_zone;

  /// <summary>
  /// Raises the camera to y = 200 and leaves the run stopped until comenzar sets iniciado.
  /// </summary>
  public void Start () {
  Vector3 camPosition = this.cam.transform.position;
  camPosition.y = 200;
  this.cam.transform.position = camPosition;
  this.iniciado = false;
  this.MenuObj = GameObject.Find("Menu");
  ((ClicksController)this.MenuObj.GetComponent(typeof(ClicksController))).desactivaButtIngame();
  this.tempsImpuls = 0;
  this.VelInici = 9;
  this.recien_saltado = false;
  this.touch_zone = (Gestos)GameObject.Find("TouchZone").GetComponent("Gestos");
}
  public void pausarJoc () {

    this.person.animation.Stop();
this.iniciado = false;
this.guardaAcc = this.personatge.rigidbody.velocity.z;
Vector3 velocity = this.personatge.rigidbody.velocity;
velocity.z = 0;
this.personatge.rigidbody.velocity = velocity;
}
  /// <summary>
  /// Only stops Update's driving; the rigidbody keeps its current velocity.
  /// </summary>
  public void pararAvance () {
    this.iniciado = false;
}
  public void pararRigidbody () {
    this.iniciado = false;
Vector3 velocity = this.personatge.rigidbody.velocity;
velocity.z = 0;
this.personatge.rigidbody.velocity = velocity;
}
  public void ReplayJoc () {
    this.person.animation.Play();
this.iniciado = true;
Vector3 velocity = this.personatge.rigidbody.velocity;
velocity.z = this.guardaAcc;
this.personatge.rigidbody.velocity = velocity;
}
  /// <summary>
  /// Moves the camera to 1.6 above posY over 2 s, then iTween calls cartela321 on this object.
  /// </summary>
  public void moverCamInicio () {
    iTween.MoveTo(this.camObj, iTween.Hash("y", (this.posY + 1.6f), "z", (-2.1f), "x", 0.07f, "time", 2, "oncomplete", "cartela321", "oncompletetarget", base.gameObject));
    iTween.RotateTo(this.camObj, iTween.Hash("x", 12, "time", 2f));
}
  public void cartela321 () {
    ((ClicksController)this.MenuObj.GetComponent(typeof(ClicksController))).putfonsPause();
Vector3 camLocalPosition = this.camObj.transform.localPosition;
camLocalPosition.z = -2.1f;
this.camObj.transform.localPosition = camLocalPosition;
((ClicksController)this.MenuObj.GetComponent(typeof(ClicksController))).cartela321();
}
  public void comenzar () {
    // The timer card is hidden only on the first start; reiniciar does not clear comensat.
    if (!this.comensat)
     {
       ((ClicksController)this.MenuObj.GetComponent(typeof(ClicksController))).cartelaTimer(false);
 this.comensat = true;
    }
// Calls the JavaScript function "partida" in the hosting web page.
Application.ExternalCall("partida");
((ClicksController)this.MenuObj.GetComponent(typeof(ClicksController))).activaButtIngame();
this.iniciado = true;
}
  public void Update()
  {
    if (this.iniciado)
     {
       // While darvelocidad stays false, z velocity is set back to VelInici every frame, so the
       // forward speed stays constant.
       if (!this.darvelocidad)
 {
  this.darvelocidad = false;
 Vector3 velocity = this.personatge.rigidbody.velocity;
 velocity.z = this.VelInici;
 this.personatge.rigidbody.velocity = velocity;
}
this.tempsImpuls++;
// Animations only change when nothing is playing, so the push and turn clips finish before
// "Navega" takes over again.
if (!this.person.animation.isPlaying)
 {
 if (this.tempsImpuls > 200)
  {
  this.tempsImpuls = 0;
 this.person.animation.Play("Impuls");
 }
 else
  {
  this.person.animation.CrossFade("Navega");
 this.skate.animation.Stop();
 this.skate.animation.Play("Quiet");
 }
}
if (this.canMove)
 {
 // GetKey fires every frame the key is held, so the canMove lock spaces out the steps; for
 // example, from -2 a press goes to 0, and a second press goes to 2.
 if (Input.GetKey(KeyCode.RightArrow) || this.touch_zone.touch_derecha)
  {
  if (this.heroX != 2)
   {
    if (this.heroX == -2) {
    this.heroX = 0;
    StartCoroutine("moveRight");
    } else {
    StartCoroutine("moveRight");
    this.heroX = 2;
    }
   }
 }
 if (Input.GetKey(KeyCode.LeftArrow) || this.touch_zone.touch_izquierda)
  {
  if (this.heroX != -2)
   {
    if (this.heroX == 2) {
    StartCoroutine("moveLeft");
    this.heroX = 0;
    } else {
    StartCoroutine("moveLeft");
    this.heroX = -2;
    }
   }
 }
}
// The up and down swipes both jump; recien_saltado blocks a new jump for 1.25 s after the last
// one.
if (this.cansalt && this.recien_saltado == false)
 {
 if (Input.GetKeyDown(KeyCode.UpArrow) || this.touch_zone.touch_arriba || this.touch_zone.touch_abajo)
  {
  Debug.Log(("cansalt " + this.cansalt) + (" isjumping " + this.isjumping));
 this.salt();
 this.recien_saltado = true;
 StartCoroutine("QuitaRecienSaltado");
}
}
if (this.personatge.rigidbody.position.y <= (this.posY - 0.5f))
 {
 }
else
 {
 if (this.personatge.rigidbody.position.y >= (this.posY + 0.5f))
  {
  }
 else
  {
  if (!this.recien_saltado) {
  if (!this.cansalt) {
    if (this.isjumping) {
    this.cansalt = true;
    this.isjumping = false;
    Debug.Log("FIN SALTO");
    }
  }
  }
 }
}
// Each frame closes deltaTime*6 of the gap, about 10% at 60 fps, so a lane change eases out. The y
// and z values come from this object's transform.
Vector3 targetPosition = new Vector3(this.heroX, base.transform.position.y, base.transform.position.z);
this.personatge.transform.position = Vector3.Lerp(base.transform.position, targetPosition, Time.deltaTime * 6);
// acc grows by 0.001 per frame but is capped at z/10000, for example 0.05 at z = 500. It is then
// added straight to the body's z position on top of its velocity.
this.acc += 0.001f;
float accLimit = base.transform.position.z / 100 / 100;
if (this.acc <= accLimit)
 {
 }
else
 {
 this.acc = accLimit;
}
Vector3 bodyPosition = this.personatge.rigidbody.position;
bodyPosition.z += this.acc;
this.personatge.rigidbody.position = bodyPosition;
}
// The counter runs down from 3228 by one for every 2 units of z, for example 3178 at z = 100. It
// is computed even while the run is stopped.
this.anyos = (int)(3228 - this.personatge.transform.position.z / 2);
this.anyostring = this.anyos.ToString();
((pointsGestor)this.MenuObj.GetComponent(typeof(pointsGestor))).cogeMetros(this.anyostring);
this.anyosRecorridos = (int)(this.personatge.transform.position.z / 2);
}
  /// <summary>
  /// During a jump the turn clip is skipped, but the 0.25 s lock still applies.
  /// </summary>
  public IEnumerator moveLeft() {
    if (!this.isjumping)
     {
       this.person.animation.Stop();
  this.person.animation.Play("Gir_esquerra");
this.canMove = false;
yield return new WaitForSeconds(0.25f);
this.canMove = true;
}
else
 {
 this.canMove = false;
yield return new WaitForSeconds(0.25f);
this.canMove = true;
}
}
  public IEnumerator moveRight() {
    if (!this.isjumping)
     {
       this.person.animation.Stop();
  this.person.animation.Play("Gir_dreta");
this.canMove = false;
yield return new WaitForSeconds(0.25f);
this.canMove = true;
}
else
 {
 this.canMove = false;
yield return new WaitForSeconds(0.25f);
this.canMove = true;
}
}
  /// <summary>
  /// The upward impulse is applied to this object's rigidbody.
  /// </summary>
  public void salt () {
    Debug.Log("SALTO!");
this.cansalt = false;
this.isjumping = true;
this.person.animation.Stop();
 this.skate.animation.Stop();
 this.person.animation.Play("salt");
this.skate.animation.Play("salta");
base.rigidbody.AddForce(new Vector3(0, 60, 0), ForceMode.Impulse);
}
  /// <summary>
  /// Also reached through DamageCollider from other colliders. "Dead" leads to HeroDead. "forat"
  /// stops the body and shrinks the hero, which ends in FinJuego as a loss.
  /// </summary>
  public void OnCollisionEnter (Collision collisionInfo) {
    if (!this.respawn)
     {
       if (collisionInfo.gameObject.name == "Dead")
  {
   ((ClicksController)this.MenuObj.GetComponent(typeof(ClicksController))).desactivaButtIngame();
  this.StartCoroutine(HeroDead("Choca"));
 }
 if (collisionInfo.gameObject.name == "forat")
  {
  ((ClicksController)this.MenuObj.GetComponent(typeof(ClicksController))).desactivaButtIngame();
 ((ClicksController)this.MenuObj.GetComponent(typeof(ClicksController))).controlSonidos("agujeroSo");
((ClicksController)this.MenuObj.GetComponent(typeof(ClicksController))).controlSonidos("chocarSo");
 this.person.animation.Play("Navega");
this.skate.animation.Play("Quiet");
 this.pararRigidbody();
 this.enanizacion();
 this.ganado = false;
}
}
}
  /// <summary>
  /// Runs as a coroutine so the finish branch can wait. Pickups are matched by the "(Clone)" names
  /// of spawned objects.
  /// </summary>
  public IEnumerator OnTriggerEnter (Collider collision) {
    if (collision.gameObject.name == "Turbo") ((pointsGestor)this.MenuObj.GetComponent(typeof(pointsGestor))).cogeBoteTurbo();
if (collision.gameObject.name == "cyvarex(Clone)")
 {
  ((ClicksController)this.MenuObj.GetComponent(typeof(ClicksController))).controlSonidos("energySo");
 ((pointsGestor)this.MenuObj.GetComponent(typeof(pointsGestor))).cogeBote();
 collision.gameObject.renderer.active = false;
 ((ClicksController)this.MenuObj.GetComponent(typeof(ClicksController))).cartelaTimerFuera();
}
if (collision.gameObject.name == "estrella(Clone)")
 {
  ((ClicksController)this.MenuObj.GetComponent(typeof(ClicksController))).controlSonidos("estrellaSo");
 ((pointsGestor)this.MenuObj.GetComponent(typeof(pointsGestor))).cogeEstrella();
 collision.gameObject.renderer.active = false;
}
// Calls the page's "fin" function, hides the in-game buttons and starts the ending panels.
if (collision.gameObject.name == "FinJuego")
 {
  Application.ExternalCall("fin");
 ((ClicksController)this.MenuObj.GetComponent(typeof(ClicksController))).desactivaButtIngame();
((vinyetas)GameObject.Find("historieta").GetComponent(typeof(vinyetas))).moureFinals();
((ClicksController)this.MenuObj.GetComponent(typeof(ClicksController))).putfons();
((ClicksController)this.MenuObj.GetComponent(typeof(ClicksController))).putSkip();
((ClicksController)this.MenuObj.GetComponent(typeof(ClicksController))).MenuIngameOut();
this.enanizacion();
// The body coasts for 0.3 s past the line before stopping. ganado is set well before the 1.5 s
// shrink calls FinJuego, so FinJuego sees a win.
yield return new WaitForSeconds(0.3f);
this.pararRigidbody();
this.ganado = true;
}
}
  /// <summary>
  /// Shrinks the hero to 0.001 over 1.5 s and then calls FinJuego. Meanwhile it spins to -190 and,
  /// through rotardeltot, on to -360, taking 0.75 s for each leg, so the spin ends with the shrink.
  /// </summary>
  public void enanizacion () {
    iTween.ScaleTo(this.person, iTween.Hash("x", 0.001f, "y", 0.001f, "z", 0.001f, "time", 1.5f, "oncomplete", "FinJuego", "oncompletetarget", base.gameObject));
iTween.RotateTo(this.person, iTween.Hash("y", (-190), "time", 0.75f, "oncomplete", "rotardeltot", "oncompletetarget", base.gameObject, "easetype", "Linear"));
}
  public void rotardeltot () {
    iTween.RotateTo(this.person, iTween.Hash("y", (-360), "time", 0.75f, "easetype", "Linear"));
}
  /// <summary>
  /// Making the body kinematic freezes it in place, and respawn blocks further hits. After 3 s
  /// FinJuego shows the end card unless ganado is set.
  /// </summary>
  public IEnumerator HeroDead(string animacio) {
    ((pointsGestor)this.MenuObj.GetComponent(typeof(pointsGestor))).pausePuntuar();
this.acc = 0;
this.respawn = true;
this.personatge.rigidbody.isKinematic = true;
this.person.animation.Play(animacio);
if (animacio == "cansat")
 {
  ((ClicksController)this.MenuObj.GetComponent(typeof(ClicksController))).cartelaTimer(true);
 ((ClicksController)this.MenuObj.GetComponent(typeof(ClicksController))).controlSonidos("cansadoSo");
}
else
 {
 ((ClicksController)this.MenuObj.GetComponent(typeof(ClicksController))).controlSonidos("chocarSo");
}
this.pararAvance();
yield return new WaitForSeconds(3);
this.FinJuego();
ganado = false;
}
  public void OnCollisionExit (Collision collisionInfo) {}
  /// <summary>
  /// The end card only appears on a loss; the score is reported either way.
  /// </summary>
  public void FinJuego () {
    if (!this.ganado)
     {
       ((ClicksController)this.MenuObj.GetComponent(typeof(ClicksController))).CartFinJuegoVenir();
((ClicksController)this.MenuObj.GetComponent(typeof(ClicksController))).desactivaButtIngame();
((ClicksController)this.MenuObj.GetComponent(typeof(ClicksController))).putfonsPause();
}
((pointsGestor)this.MenuObj.GetComponent(typeof(pointsGestor))).FinJuegoPuntuar(this.ganado, this.anyosRecorridos);
Debug.Log("GANADO " + this.ganado);
}
  /// <summary>
  /// Runs a full reset, then undoes the restart that reiniciar leaves on, so the hero waits at the
  /// start.
  /// </summary>
  public void reiniciar2 () {
    this.reiniciar();
this.iniciado = false;
Vector3 velocity = this.personatge.rigidbody.velocity;
velocity.z = 0;
this.personatge.rigidbody.velocity = velocity;
}
  /// <summary>
  /// Puts the hero back at (0, posY+1, 0) with the body kinematic during the move. It restores the
  /// 0.15 scale that enanizacion shrank and the animations, and shows every Bonus child again after
  /// pickups hid them.
  /// </summary>
  public void reiniciar () {
    Vector3 rotation = this.person.transform.eulerAngles;
rotation.y = 0;
this.person.transform.eulerAngles = rotation;
this.person.animation.Play("Navega");
this.skate.animation.Play("Quiet");
this.acc = 0;
this.personatge.rigidbody.isKinematic = true;
Vector3 positionZ = this.personatge.transform.position;
positionZ.z = 0;
this.personatge.transform.position = positionZ;
Vector3 positionX = this.personatge.transform.position;
positionX.x = 0;
this.personatge.transform.position = positionX;
Vector3 positionY = this.personatge.transform.position;
positionY.y = this.posY + 1;
this.personatge.transform.position = positionY;
this.personatge.rigidbody.isKinematic = false;
this.respawn = false;
this.heroX = 0;
this.person.transform.localScale = new Vector3( 0.15f, 0.15f, 0.15f);
this.iniciado = true;
Vector3 velocity = this.personatge.rigidbody.velocity;
velocity.z = this.VelInici;
this.personatge.rigidbody.velocity = velocity;
this.ganado = false;
this.anyosRecorridos = 0;
this.bonusObj = GameObject.Find("Bonus");
foreach (Transform child in this.bonusObj.transform)
{
child.gameObject.renderer.active = true;
}
}
  /// <summary>
  /// Clears the jump cooldown after 1.25 s, which allows both landing and the next jump.
  /// </summary>
  public IEnumerator QuitaRecienSaltado() {
    yield return new WaitForSeconds(1.25f);
    this.recien_saltado = false;
}
}
