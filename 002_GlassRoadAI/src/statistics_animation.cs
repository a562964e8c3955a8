/*
 * Toggles a statistics menu on click through the Animator bool statMove. When the bool is true,
 * the click flips it at once and shows cover for two seconds, then hides both cover and menu;
 * otherwise it activates the menu and flips the bool after one second, so the object is active
 * before the animation starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class statistics_animation : MonoBehaviour
{
    public GameObject statMenu;
    private Animator statMenuAnimator;
    public GameObject cover;

    private void Awake() {
        statMenuAnimator = statMenu.GetComponent<Animator>();
    }

    void OnMouseUp () {
        if ( statMenuAnimator.GetBool("statMove") ) {
            StartCoroutine(wait(0));
            StartCoroutine(activateCover());
        }
        else {
            statMenu.SetActive(true);
            StartCoroutine(wait(1f));
        }
    }

    IEnumerator wait(float howLong) {
        yield return new WaitForSeconds(howLong);
        statMenuAnimator.SetBool("statMove", !statMenuAnimator.GetBool("statMove"));
    }

    IEnumerator activateCover() {
        cover.SetActive(true);
        yield return new WaitForSeconds(2);
        cover.SetActive(false);
        statMenu.SetActive(false);
    }
}
