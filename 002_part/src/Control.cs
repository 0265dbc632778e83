using UnityEngine;
using System.Collections;

[System.Serializable]
public class Control : MonoBehaviour {
  public GameObject obj;
  public int pos = 0;
  public void Start () {}
  public void Update () {
    if (Input.GetKey(KeyCode.RightArrow)) {
      // Stopping by name first keeps one move running; while the key is held, it restarts every
      // frame and pos grows each frame.
      StopCoroutine("moveToRigth");
      StartCoroutine("moveToRigth");
    }
  }
  public IEnumerator moveToRigth() {
    pos++;
    float t = Mathfx.Berp(0, pos, 1);
    Vector3 position = obj.transform.position;
    position.x = t;
    obj.transform.position = position;
    yield return new WaitForSeconds(1);
  }
}
