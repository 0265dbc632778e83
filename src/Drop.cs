/*
 * Sends collisions with anything except Floor or Wall to game's Slider resetAcc coroutine, and
 * turns the camera when entering a "curva" trigger.
 */
using UnityEngine;

[System.Serializable]
public class Drop : MonoBehaviour {
  public GameObject game;
  public void Start () {}
  public void Update () {}
  public void OnCollisionEnter (Collision theCollision) {
    Debug.Log("name" + theCollision.gameObject.name);
if (theCollision.gameObject.name != "Floor")
 {
  if (theCollision.gameObject.name != "Wall")
  {
   ((Slider)game.GetComponent(typeof(Slider))).StartCoroutine(((Slider)game.GetComponent(typeof(Slider))).resetAcc(theCollision));
  }
}
}
  public void OnTriggerEnter (Collider collision) {
    // The trigger's y rotation, truncated to whole degrees, is the angle passed.
    if (collision.gameObject.name == "curva") ((Slider)game.GetComponent(typeof(Slider))).rotateCamera((int)collision.gameObject.transform.eulerAngles.y);
}
}
