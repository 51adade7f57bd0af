/*
 * Each frame while this object is active, activates touchObjt, so touchObjt stays on as long as
 * this object does.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class disableTouch : MonoBehaviour {
    public GameObject touchObjt;
    void Update()
    {
        if (gameObject.activeSelf)
            touchObjt.SetActive(true);
    }
}
