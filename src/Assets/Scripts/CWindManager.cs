/*
 * Keeps its own wind level and call counter. Start rolls a level from -5 to 3, and WIndUpdate
 * rerolls from -4 to 3, then updates the direction images, the magnitude text and an animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class CWindManager : MonoBehaviour {

	public int _WindLevel;
	public int _WindCount;
	public Text _WindLevelText;
	public GameObject[] _WindDirectionImage;

	public Animator _WindImageAnimator;

	void Start () {
		StartWindUpdate ();
	}
	
	public void StartWindUpdate()
	{
		_WindCount += 1;
		_WindLevel = Random.Range (-5, 4);
		if (_WindLevel < 0) {
			_WindDirectionImage [0].SetActive (true);
			_WindDirectionImage [1].SetActive (false);
		} else if (_WindLevel > 0) {
			_WindDirectionImage [1].SetActive (true);
		}
		_WindLevelText.text = Mathf.Abs (_WindLevel).ToString ();
	}

	public void WIndUpdate()
	{
		_WindCount += 1;
		// With _WindCount starting at 0, Start brings it to 1, so the first reroll comes on the
		// third WIndUpdate call (count 4) and every fourth call after that.
		if (_WindCount % 4 != 0 ) {
			return;
		}
		_WindLevel = Random.Range (-4, 4);

		if (_WindLevel < 0) {
			_WindDirectionImage [0].SetActive (true);
			_WindDirectionImage [1].SetActive (false);
		} else if (_WindLevel > 0) {
			_WindDirectionImage [0].SetActive (false);
			_WindDirectionImage [1].SetActive (true);
		} else {
			_WindDirectionImage [0].SetActive (false);
			_WindDirectionImage [1].SetActive (false);
		}
		_WindLevelText.text = Mathf.Abs (_WindLevel).ToString ();
		_WindImageAnimator.Play ("WindAni");
	}
}
