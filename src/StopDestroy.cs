/*
 * Detaches the object from its parent when enabled. Over 0.3 s it then grows the object by 20% and
 * fades each child to transparent after giving it GameManager's TochangeShader, then destroys it.
 * Every child needs a MeshRenderer.
 */
using System.Collections;
using UnityEngine;

public class StopDestroy : MonoBehaviour
{
    private void OnEnable()
    {
        transform.parent = null;
    }

    IEnumerator Start()
    {
        LeanTween.scale(transform.gameObject, transform.localScale * 1.2f, 0.3f);
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<MeshRenderer>().material.shader = GameManager._gameManager.TochangeShader;
            LeanTween.alpha(transform.GetChild(i).gameObject, 0, 0.3f);
        }

        yield return new WaitForSeconds(.3f);

        Destroy(gameObject);
        yield return new WaitForSeconds(.3f);
    }
}
