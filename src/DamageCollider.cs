/*
 * Forwards this object's collisions to game's ControlHero, which handles them as hero hits.
 */
using UnityEngine;

[System.Serializable]
public class DamageCollider : MonoBehaviour {
  public GameObject game;
  public void Start () {}
  public void Update () {}
  public void OnCollisionEnter (Collision theCollision) {
    ((ControlHero)game.GetComponent(typeof(ControlHero))).OnCollisionEnter(theCollision);
  }
}
