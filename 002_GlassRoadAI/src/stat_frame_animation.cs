/*
 * Toggles a statistics frame on click through the Animator bool statFrameMove and adjusts the
 * sorting order of the canvas found as Menu Resolution. Closing flips the bool at once, shows
 * cover for two seconds and then hides cover and frame, and drops sortingOrder to 10 after one
 * second; opening activates the frame, sets sortingOrder to 16 at once and flips the bool after
 * one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class stat_frame_animation : MonoBehaviour
{
    public GameObject statFrame;
    private Animator statFrameAnimator;
    private Canvas canvas;
    public GameObject cover;

    private void Awake() {
        statFrameAnimator = statFrame.GetComponent<Animator>();
        canvas = GameObject.Find("Menu Resolution").GetComponent<Canvas>();
    }

    void OnMouseUp () {
        if ( statFrameAnimator.GetBool("statFrameMove") ) {
            StartCoroutine(wait(0));
            StartCoroutine(activateCover());
            StartCoroutine(canvasLayer());
        }
        else {
            statFrame.SetActive(true);
            StartCoroutine(wait(1f));
            canvas.sortingOrder = 16;
        }
    }

    IEnumerator wait(float howLong) {
        yield return new WaitForSeconds(howLong);
        statFrameAnimator.SetBool("statFrameMove", !statFrameAnimator.GetBool("statFrameMove"));
    }

    IEnumerator activateCover() {
        cover.SetActive(true);
        yield return new WaitForSeconds(2);
        cover.SetActive(false);
        statFrame.SetActive(false);
    }

    IEnumerator canvasLayer() {
        yield return new WaitForSeconds(1f);
        canvas.sortingOrder = 10;
    }
}
