/*
 * Receives the PattenEffect message that CC_Target sends on a hit and fades out the dagger. Body
 * and head sprites lose 0.1 alpha every 0.05 s. After a further 0.5 s the pattern object is
 * hidden, both sprites return to opaque, the dagger is destroyed and CPatten3 updates its target.
 */
using UnityEngine;
using System.Collections;

public class CChallengeEffect : MonoBehaviour
{
    public CPatten3 _Patten3;

    public GameObject _Patten;
    public SpriteRenderer _Body;
    public SpriteRenderer _Head;


    IEnumerator Patten3SizeDownEffect(GameObject Player)
    {
        float alpha = 1.0f;

        while (alpha > 0f)
        {
            alpha -= 0.1f;
            _Body.color = new Vector4(1, 1, 1, alpha);
            _Head.color = new Vector4(1, 1, 1, alpha);
            yield return new WaitForSeconds(0.05f);
        }

        yield return new WaitForSeconds(0.5f);
        _Patten.SetActive(false);
        // Restoring full colour lets the next pattern appearance start visible.
        _Body.color = Vector4.one;
        _Head.color = Vector4.one;
        Destroy(Player);
        _Patten3.UpdatePatten3Target();
    }

    public void PattenEffect(GameObject Player)
    {
        StartCoroutine(Patten3SizeDownEffect(Player));
    }
}
