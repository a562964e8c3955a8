using UnityEngine;
using System.Collections;

/// <summary>
/// Toggles the share panel's "shareMove" animator flag to slide it in or out.
/// </summary>
public class ShareAnimation : MonoBehaviour {

    public GameObject share;
    private Animator shareAnimator;
    public GameObject cover;
    // Use this for initialization
    void Awake () {
        shareAnimator = share.GetComponent<Animator>();
    }

    private void OnMouseUp()
    {
        // Closing: the flag flips at once, and the panel is only deactivated after the cover's two
        // seconds, so the slide-out can play before it goes.
        if (shareAnimator.GetBool("shareMove"))
        {
            ////call function that gets animator false
            StartCoroutine(wait(0f));
            StartCoroutine(activateCover());
        }
        else
        {
            ////1.active share again
            share.SetActive(true);
            ////call function that gets animator true
            StartCoroutine(wait(1));
        }
    }
    IEnumerator wait(float howLong)
    {
        yield return new WaitForSeconds(howLong);

        // Flips rather than sets the flag, so two calls that overlap cancel each other out.
        shareAnimator.SetBool("shareMove", !shareAnimator.GetBool("shareMove"));
    }

    IEnumerator activateCover()
    {
        ////0.activate cover so user doesnt touch sth
        cover.SetActive(true);
        ////wait for seconds
        yield return new WaitForSeconds(2);

        ////1.here we must deactivate the cover
        cover.SetActive(false);

        ////2.deactivate the share
        share.SetActive(false);
    }
}
