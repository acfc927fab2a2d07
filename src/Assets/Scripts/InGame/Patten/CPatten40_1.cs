/*
 * Counts down a hit counter that starts at 10% of the clear score. When it reaches 0 or less, it
 * hides itself, shows the second stage object _Patten40_2 and spawns a 0.5 s effect at the target.
 */
using UnityEngine;
using UnityEngine.UI;

public class CPatten40_1 : MonoBehaviour {
    public CTarget _target;
    public float Patten40Score;
    public Text _Patten40ScoreText;
    public CScoreController _ScoreController;
    public CLimitController _LimitController;
    public GameObject _Patten40_2;
    public GameObject _Patten40_1Effect;
    public bool _IsPatten40_1End;

    private void Start() {
        Patten40ScoreReset();
    }
    public void Patten40ScoreReset() {
        // With ClearScore 50 the counter starts at 5. With ClearScore 45 it shows 4.5 and ends
        // after 5 hits, at −0.5.
        Patten40Score = _ScoreController.ClearScore * 0.1f;
        _Patten40ScoreText.text = Patten40Score.ToString();
    }

    public void Patten40ScoreUpdate() {
        Patten40Score--;
        _Patten40ScoreText.text = Patten40Score.ToString();
        // Using <= instead of == also ends the countdown for fractional start values.
        if (Patten40Score <= 0) {
            _IsPatten40_1End = true;
            gameObject.SetActive(false);
            _Patten40_2.SetActive(true);
            GameObject _Effect = Instantiate(_Patten40_1Effect, _target.transform.position, Quaternion.identity);
            Destroy(_Effect, 0.5f);
        }

    }


}
