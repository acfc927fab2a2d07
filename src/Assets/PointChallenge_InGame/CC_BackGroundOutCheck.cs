/*
 * When a player object that is still in play leaves this trigger area, it resets the score of
 * every listed pattern, turns the player's play flag off, counts the attempt against the limit and
 * destroys the player. Start looks the controllers up on the ChallengeManager object, so that
 * object must exist before any exit fires.
 */
using UnityEngine;

public class CC_BackGroundOutCheck : MonoBehaviour {

	private CC_LimitController _LimitController;
	private CC_PattenController _pattenController;
	private CC_DataManager _DataManager;
	private CC_ScoreController _ScoreController;

	public GameObject _Type55Pattens;

	public CC_Patten10[] _Patten10;
	void Start()
	{
		_LimitController = GameObject.Find ("ChallengeManager").GetComponent<CC_LimitController> ();
		_pattenController = GameObject.Find ("ChallengeManager").GetComponent<CC_PattenController> ();
		_DataManager = GameObject.Find ("ChallengeManager").GetComponent<CC_DataManager> ();
		_ScoreController = GameObject.Find ("ChallengeManager").GetComponent<CC_ScoreController> ();
	}

	void OnTriggerExit2D(Collider2D col)
	{
		// The player check is repeated for each element, so an exit by a non-player or a stopped
		// player resets nothing.
		for(int i=0;i<_Patten10.Length;i++)
		{
			if (col.tag.Equals ("Player") && col.GetComponent<CPlayerMove> ()._IsPlay) 
			{
				_Patten10 [i].Patten10ScoreReset ();
			}
		}
			
		Debug.Log ("현재 타입은??? : " + _DataManager.CurrentType);

		if (col.tag.Equals ("Player") && col.GetComponent<CPlayerMove> ()._IsPlay) 
		{
			// The flag is cleared before the deferred Destroy, so any further exit reported for
			// the same player fails the check and is not counted again.
			col.GetComponent<CPlayerMove> ()._IsPlay = false;
			_LimitController.UpdateLImitNum ();
			Destroy (col.gameObject);
		}
	}
}
