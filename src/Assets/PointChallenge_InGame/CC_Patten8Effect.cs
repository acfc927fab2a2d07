/*
 * Reacts to a hit on a numbered target. A hit on the expected label greys it out and advances the
 * order. After the last label the pattern fades, players are removed and a new order is drawn 2.5
 * seconds later; otherwise the expected target is scored again.
 */
using UnityEngine;
using UnityEngine.UI;

public class CC_Patten8Effect : MonoBehaviour {

    public CC_Target _Target;
    public SpriteRenderer _SpriteRender;
    public CC_Patten8 _Patten8;
    public Text _Patten8CountText;
	
    public void Patten8Effects()
    {
        int CurrentIndex = int.Parse(_Patten8CountText.text);
        if (_Patten8.Count == CurrentIndex)
        {
            _Patten8.Count++;
            _Target.TargetScore = 0;
            _SpriteRender.color = new Color(0.588f, 0.588f, 0.588f, 1);
            _Patten8CountText.color = new Color(0.588f, 0.588f, 0.588f, 1);
        }
        // With 3 targets, correct hits take Count through 2, 3 and 4; 4 equals Patten8index + 1,
        // so the round ends. An out-of-order hit leaves Count unchanged.
        if (_Patten8.Patten8index + 1 == _Patten8.Count)
        {
            _Patten8.GetComponent<CPattenFadeOut>().PattenFadeOut();
            GameObject[] Player = GameObject.FindGameObjectsWithTag("Player");
            foreach (GameObject _Player in Player)
            {
                Destroy(_Player);
            }
            Invoke("Patten8AgainStart", 2.5f);
        }
        else
        {
            _Patten8.Patten8AddTargetScore(_Patten8.Count);
        }
    }

    void Patten8AgainStart()
    {
        for (int i = 0; i < _Patten8._Patten8s.Length; i++)
        {
            _Patten8._PattenRenders[i].color = new Color(0.588f, 0.588f, 0.588f, 1);
            _Patten8._PattenText[i].color = new Color(0.588f, 0.588f, 0.588f, 1);
            _Patten8._Patten8s[i].GetComponentInChildren<CC_Target>().TargetScore = 0;
        }
        _Patten8.Count = 1;
        _Patten8.CalCulatedRandomIndex();
    }

}
