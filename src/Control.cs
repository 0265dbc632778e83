using UnityEngine;
using System.Collections;

[System.Serializable]
public class Control : MonoBehaviour {
  public GameObject obj;
  public int pos = 0;
  public void Start () {}
  public void Update () {
    if (Input.GetKeyDown(KeyCode.RightArrow)) {
      // Stopping by name first keeps one move running; each press takes one step.
      StopCoroutine("moveToRight");
      StartCoroutine("moveToRight");
    }
  }
  public IEnumerator moveToRight() {
    pos++;
    // Eases x from where obj stands to pos over one second.
    float from = obj.transform.position.x;
    for (float i = 0; i <= 1; i += Time.deltaTime) {
      float t = Mathfx.Berp(from, pos, i);
      Vector3 position = obj.transform.position;
      position.x = t;
      obj.transform.position = position;
      yield return null;
    }
  }
}
