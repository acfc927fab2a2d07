/*
 * Launches this object's 2D rigidbody on a scripted path whose shape depends on a wind level and
 * an aim angle. The public method starts a coroutine that plays animations and applies one launch
 * force. It then runs ten rounds, and each round lowers vertical speed, pauses for a time taken
 * from the wind level and the absolute angle, pushes along a fixed end direction, and nudges
 * velocity ten times with short pauses. Start must have cached the rigidbody before the first
 * call. Each running coroutine writes to the same rigidbody, so overlapping calls act on it in
 * turn.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The Animator and trail fields are used at the start of every move with no null handling, so each
/// must be assigned before a move begins, or the coroutine throws at its first use of the missing
/// reference.
/// </summary>
public class CPlayerMove : MonoBehaviour {

	/// <summary>
	/// Holds null until Start runs, so a move started before Start throws at the first AddForce.
	/// </summary>
	Rigidbody2D _PlayerRigiBody;
	public Animator _PlayerMotherAni;
	public Animator _PlayerAni;
	public GameObject _PlayerTrail;
	/// <summary>
	/// Set to true when any move coroutine begins. This class never sets it back, so after the
	/// first move it stays true unless code outside this class changes it.
	/// </summary>
	public bool _IsPlay;

	// Use this for initialization
	void Start () {
		
		// GetComponent returns null when no Rigidbody2D is on this same GameObject, and every
		// later velocity or force step then fails.
		_PlayerRigiBody = GetComponent<Rigidbody2D>();

	}


    /// <summary>
    /// Each call starts its own coroutine and returns at once. WindLevel's size picks a table row
    /// and its sign picks the horizontal push, while Angle is matched by absolute value, so -45 and
    /// 45 act alike.
    /// </summary>
    public void PlayerAffectedMove(Vector2 PlayerDirection, int WindLevel, float PlayerDestinationPos, float Angle, int Type)
	{
		// The coroutine belongs to this MonoBehaviour, so it stops if the component's GameObject
		// is deactivated or destroyed.
		StartCoroutine(PlayerAffectedMoveCoroutine(PlayerDirection, WindLevel, PlayerDestinationPos, Angle, Type));
	}

	/// <summary>
	/// The start direction is used only when WindLevel is non-zero. Angle is compared by exact
	/// float equality against multiples of 15 from 0 to 120, so a value such as 44.9 falls to the
	/// else branches.
	/// </summary>
	IEnumerator PlayerAffectedMoveCoroutine(Vector2 PlayerStartDirection, int WindLevel, float PlayerDestinationPos, float Angle, int Type)
	{
		_IsPlay = true;
		// The trail is switched on here, and nothing in this class switches it off again.
		_PlayerTrail.SetActive(true);
		// Animator.Play looks states up by name, so the controller behind _PlayerAni needs states
		// called SizeDown and rotation, and the one behind _PlayerMotherAni needs PlayerYSizeDown.
		_PlayerAni.Play("SizeDown");
		_PlayerAni.Play("rotation");
		_PlayerMotherAni.Play("PlayerYSizeDown");
		Vector2 PlayerEndPos2 = new Vector2(PlayerDestinationPos, 6);
		// Aims from the player's current position to the point (PlayerDestinationPos, 6). For
		// example, a player at (1, 2) with destination 4 gives (3, 4), which normalizes to (0.6,
		// 0.8).
		Vector2 Level0Vector = PlayerEndPos2 - new Vector2(this.transform.position.x,this.transform.position.y);
		// Measured from the world origin, not from the player, so only the destination sets it. A
		// destination of 4 gives (4, 3) of length 5, which is (0.8, 0.6), while -4 gives (-0.8,
		// 0.6) and 0 gives (0, 1). Its x sign later picks the sideways push at wind level 0.
		Vector2 PlayerEndDirection = new Vector2(PlayerDestinationPos, 3).normalized;

		// The launch force has magnitude 300 in both branches because the direction is normalized
		// first.
		float StartPower = 300f;
		// Only an exact zero takes the aimed branch. Negative levels, like positive ones, use the
		// caller's direction.
		if(WindLevel == 0)
        {
			// With the example above, the force is (0.6, 0.8) * 300 = (180, 240). It is applied in
			// the default Force mode, so its effect on velocity also depends on the body's mass
			// and the physics step.
			_PlayerRigiBody.AddForce(Level0Vector.normalized * StartPower);
		}
        else
        {
			// Only the direction of PlayerStartDirection matters, not its length. A zero vector
			// normalizes to zero, which gives no launch force at all.
			_PlayerRigiBody.AddForce(PlayerStartDirection.normalized * StartPower);
		}
		// Lets the physics step apply the launch force before the per-round velocity edits begin.
		yield return new WaitForSeconds(0.1f);

		// Each of the ten rounds reads the loop index i again in the inner loop below. Many
		// per-round effects therefore grow with i and are zero in round 0.
		for (int i = 0; i < 10; i++)
        {
			// Vertical speed drops by i * 0.05 per round: nothing in round 0, 0.45 in round 9, and
			// 2.25 across all ten rounds before the other changes are added.
			_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x, _PlayerRigiBody.velocity.y - i * 0.05f);

			//Level0
			if (Mathf.Abs(WindLevel) == 0)
            {
				// At wind level 0 every angle, including the fallback, waits 0.005 s. Any
				// WaitForSeconds still resumes no earlier than a later frame, so the real pause is
				// usually one frame.
				if(Mathf.Abs(Angle) == 0f)
                {
					yield return new WaitForSeconds(0.005f);
				}
                else if (Mathf.Abs(Angle) == 15f)
                {
					yield return new WaitForSeconds(0.005f);
				}
                else if (Mathf.Abs(Angle) == 30f)
                {
					yield return new WaitForSeconds(0.005f);
				}
                else if (Mathf.Abs(Angle) == 45f)
                {
					yield return new WaitForSeconds(0.005f);
				}
                else if (Mathf.Abs(Angle) == 60f)
                {
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 75f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 90f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 105f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 120f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else
				{
					yield return new WaitForSeconds(0.005f);
				}

			}

			//Level1
			if (Mathf.Abs(WindLevel) == 1)
			{
				// Level 1 matches level 0 and waits 0.005 s for every angle.
				if (Mathf.Abs(Angle) == 0f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 15f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 30f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 45f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 60f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 75f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 90f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 105f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 120f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else
				{
					yield return new WaitForSeconds(0.005f);
				}
			}

			//Level2
			if (Mathf.Abs(WindLevel) == 2)
			{
				// At level 2 the pause rises with steep angles: 0.1 s at 75 and 90, 0.2 s at 105,
				// and 0.3 s at 120. Smaller or unmatched angles wait 0.005 s. The sign of
				// WindLevel is ignored here.
				if (Mathf.Abs(Angle) == 0f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 15f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 30f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 45f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 60f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 75f)
				{
					yield return new WaitForSeconds(0.1f);
				}
				else if (Mathf.Abs(Angle) == 90f)
				{
					yield return new WaitForSeconds(0.1f);
				}
				else if (Mathf.Abs(Angle) == 105f)
				{
					yield return new WaitForSeconds(0.2f);
				}
				else if (Mathf.Abs(Angle) == 120f)
				{
					yield return new WaitForSeconds(0.3f);
				}
				else
				{
					yield return new WaitForSeconds(0.005f);
				}
			}

			//Level3
			if (Mathf.Abs(WindLevel) == 3)
			{
				// At level 3 the long pauses start later than at level 2: 0.2 s at 90 and 105 and
				// 0.3 s at 120, while every other angle waits 0.005 s.
				if (Mathf.Abs(Angle) == 0f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 15f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 30f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 45f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 60f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 75f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 90f)
				{
					yield return new WaitForSeconds(0.2f);
				}
				else if (Mathf.Abs(Angle) == 105f)
				{
					yield return new WaitForSeconds(0.2f);
				}
				else if (Mathf.Abs(Angle) == 120f)
				{
					yield return new WaitForSeconds(0.3f);
				}
				else
				{
					yield return new WaitForSeconds(0.005f);
				}
			}

			//Level4
			if (Mathf.Abs(WindLevel) == 4)
			{
				// Level 4 is the first level where the wind's sign changes the pause. Because
				// |WindLevel| is 4 here, WindLevel is never zero, so one of each pair of sign
				// branches always yields.
				if (Mathf.Abs(Angle) == 0f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 15f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 30f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 45f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 60f)
				{
					// At angle 60 a positive wind waits 0.005 s and a negative wind waits 0.05 s,
					// ten times longer.
					if (WindLevel > 0)
					{
						yield return new WaitForSeconds(0.005f);
					}
					else if(WindLevel < 0)
                    {
						// Over ten rounds at -4 and angle 60, this table alone adds about 0.5 s of
						// pause, against about 0.05 s for +4.
						yield return new WaitForSeconds(0.05f);
					}
				}
				else if (Mathf.Abs(Angle) == 75f)
				{
					if (WindLevel > 0)
					{
						yield return new WaitForSeconds(0.01f);
					}
					else if (WindLevel < 0)
					{
						yield return new WaitForSeconds(0.07f);
					}
				}
				else if (Mathf.Abs(Angle) == 90f)
				{
					if (WindLevel > 0)
					{
						yield return new WaitForSeconds(0.08f);
					}
					else if (WindLevel < 0)
					{
						yield return new WaitForSeconds(0.15f);
					}
				}
				else if (Mathf.Abs(Angle) == 105f)
				{
					if (WindLevel > 0)
					{
						yield return new WaitForSeconds(0.2f);
					}
					else if (WindLevel < 0)
					{
						// At -4 and angle 105 each round waits 0.4 s, against 0.2 s for +4, which
						// is about 4 s against 2 s across the ten rounds.
						yield return new WaitForSeconds(0.4f);
					}
				}
				else if (Mathf.Abs(Angle) == 120f)
				{
					yield return new WaitForSeconds(0.3f);
				}
				else
				{
					yield return new WaitForSeconds(0.005f);
				}
			}

			//Level5
			if (Mathf.Abs(WindLevel) == 5)
			{
				// Level 5 keeps the sign split from 60 to 105 with a smaller gap than level 4, for
				// example 0.04 s against 0.005 s at 75. At 120 both signs wait 0.3 s. For a
				// |WindLevel| above 5, none of the six blocks matches, and the round goes on with
				// no pause here.
				if (Mathf.Abs(Angle) == 0f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 15f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 30f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 45f)
				{
					yield return new WaitForSeconds(0.005f);
				}
				else if (Mathf.Abs(Angle) == 60f)
				{
					if (WindLevel > 0)
					{
						yield return new WaitForSeconds(0.005f);
					}
					else if (WindLevel < 0)
					{
						yield return new WaitForSeconds(0.05f);
					}
				}
				else if (Mathf.Abs(Angle) == 75f)
				{
					if (WindLevel > 0)
					{
						yield return new WaitForSeconds(0.005f);
					}
					else if (WindLevel < 0)
					{
						yield return new WaitForSeconds(0.04f);
					}
				}
				else if (Mathf.Abs(Angle) == 90f)
				{
					if (WindLevel > 0)
					{
						yield return new WaitForSeconds(0.08f);
					}
					else if (WindLevel < 0)
					{
						yield return new WaitForSeconds(0.125f);
					}
				}
				else if (Mathf.Abs(Angle) == 105f)
				{
					if (WindLevel > 0)
					{
						yield return new WaitForSeconds(0.13f);
					}
					else if (WindLevel < 0)
					{
						yield return new WaitForSeconds(0.25f);
					}
				}
				else if (Mathf.Abs(Angle) == 120f)
				{
					if (WindLevel > 0)
					{
						yield return new WaitForSeconds(0.3f);
					}
					else if (WindLevel < 0)
					{
						yield return new WaitForSeconds(0.3f);
					}
				}
				else
				{
					yield return new WaitForSeconds(0.005f);
				}
			}


			_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x, _PlayerRigiBody.velocity.y);
			// The sign is kept inside the Abs, so the magnitude is not symmetric. WindLevel 2
			// gives 30 * 3 = 90 and 0 gives 30, while -1 gives 0, -3 gives 60 and -5 gives 120.
			float EndPower = Mathf.Abs(30 * (WindLevel + 1));
			// This push is repeated in every one of the ten rounds, always along the same end
			// direction, so the total end push is ten times EndPower.
			_PlayerRigiBody.AddForce(PlayerEndDirection * EndPower);

			// The inner loop counts with j, but every increment below uses the outer i. Within one
			// round all ten steps therefore add the same amount, and in round 0 every i-scaled
			// term is zero.
			for (int j = 0; j < 10; j++)
            {
               
				// At wind level 0, only the sign of PlayerEndDirection.x, taken from the
				// destination, sets the sideways push. The step sizes are fixed per angle and do
				// not scale with i.
				if (Mathf.Abs(WindLevel) == 0)
				{
					if (Mathf.Abs(Angle) == 0f)
					{
						// At angle 0 the x term is always zero because WindLevel is 0 here.
						// Vertical speed gains a flat 1 per step, which is 10 per round and 100
						// across all rounds, whatever i is.
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.2f * WindLevel), _PlayerRigiBody.velocity.y + 1f);
					}
					else if (Mathf.Abs(Angle) == 15f)
					{
						// A destination of exactly 0 makes PlayerEndDirection.x zero, so neither
						// branch runs and this angle adds nothing in the inner loop.
						if(PlayerEndDirection.x > 0)
                        {
							// For example, at angle 15 with a positive destination, x gains 0.05
							// per step, or 0.5 per round. In round 5, y gains 5 * 0.8 = 4 per
							// step, or 40 for the round.
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + 0.05f, _PlayerRigiBody.velocity.y + i * 0.8f);
						}
						else if (PlayerEndDirection.x < 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x - 0.05f, _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}
					else if (Mathf.Abs(Angle) == 30f)
					{
						if (PlayerEndDirection.x > 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + 0.1f, _PlayerRigiBody.velocity.y + i * 0.8f);
						}
						else if (PlayerEndDirection.x < 0)
						{
							// Here the leftward step is 0.15 while the rightward step at the same
							// angle is 0.1, so left and right paths differ at 30 degrees.
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x - 0.15f, _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}
					else if (Mathf.Abs(Angle) == 45f)
					{
						if (PlayerEndDirection.x > 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + 0.2f, _PlayerRigiBody.velocity.y + i * 0.8f);
						}
						else if (PlayerEndDirection.x < 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x - 0.2f, _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}
					else if (Mathf.Abs(Angle) == 60f)
					{
						if (PlayerEndDirection.x > 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + 0.3f, _PlayerRigiBody.velocity.y + i * 0.8f);
						}
						else if (PlayerEndDirection.x < 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x - 0.3f, _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}
					else if (Mathf.Abs(Angle) == 75f)
					{
						if (PlayerEndDirection.x > 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + 0.4f, _PlayerRigiBody.velocity.y + i * 0.8f);
						}
						else if (PlayerEndDirection.x < 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x - 0.4f, _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}
					else if (Mathf.Abs(Angle) == 90f)
					{
						if (PlayerEndDirection.x > 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + 0.5f, _PlayerRigiBody.velocity.y + i * 0.8f);
						}
						else if (PlayerEndDirection.x < 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x - 0.5f, _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}
					else if (Mathf.Abs(Angle) == 105f)
					{
						if (PlayerEndDirection.x > 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + 0.6f, _PlayerRigiBody.velocity.y + i * 0.8f);
						}
						else if (PlayerEndDirection.x < 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x - 0.6f, _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}
					else if (Mathf.Abs(Angle) == 120f)
					{
						if (PlayerEndDirection.x > 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + 0.7f, _PlayerRigiBody.velocity.y + i * 0.8f);
						}
						else if (PlayerEndDirection.x < 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x - 0.7f, _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}
					else
					{
						if (PlayerEndDirection.x > 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + 0.05f, _PlayerRigiBody.velocity.y + i * 0.8f);
						}
						else if (PlayerEndDirection.x < 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x - 0.05f, _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}

				}

				else if (Mathf.Abs(WindLevel) == 1)
				{
					// From level 1 up, the sign of WindLevel sets the sideways direction through i
					// * (k * WindLevel). Most cases use k = 0.25, and some angles switch k by
					// sign.
					if (Mathf.Abs(Angle) == 0f)
					{
						// For example, WindLevel -1 in round 6 adds 6 * (0.25 * -1) = -1.5 to x
						// per step, or -15 over the round, plus 4.8 to y per step.
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 15f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 30f)
					{
						// WindLevel is ±1 here, so the sign alone picks 0.3 for a positive wind or
						// 0.2 for a negative one.
						if(WindLevel >0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.3f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
                        else if(WindLevel <0)
                        {
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.2f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}
					else if (Mathf.Abs(Angle) == 45f)
					{
						if (WindLevel > 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
						else if (WindLevel < 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.2f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}
					else if (Mathf.Abs(Angle) == 60f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 75f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 90f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 105f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 120f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
				}

				else if (Mathf.Abs(WindLevel) == 2)
				{
					// At level 2 the factor k changes with both the angle and the sign at 0, 30,
					// 45 and 60. Other angles use 0.25.
					if (Mathf.Abs(Angle) == 0f)
					{
						if (WindLevel > 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
						else if (WindLevel < 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.3f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}
					else if (Mathf.Abs(Angle) == 15f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 30f)
					{
						if (WindLevel > 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.3f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
						else if (WindLevel < 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}
					else if (Mathf.Abs(Angle) == 45f)
					{
						if (WindLevel > 0)
						{
							// For example, at 45 degrees +2 gives 0.35 * 2 = 0.7 per unit of i, so
							// round 2 adds 1.4 to x per step. The value -2 gives 0.22 * -2 =
							// -0.44, so the same round adds -0.88.
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.35f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
						else if (WindLevel < 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.22f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}
					else if (Mathf.Abs(Angle) == 60f)
					{
						if (WindLevel > 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
						else if (WindLevel < 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.15f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}
					else if (Mathf.Abs(Angle) == 75f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 90f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 105f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 120f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
				}

				else if (Mathf.Abs(WindLevel) == 3)
				{
					// At level 3 the angles from 15 through 75 have separate factors for each
					// sign. Angles 0, 90 and above, and unmatched angles use 0.25.
					if (Mathf.Abs(Angle) == 0f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 15f)
					{
						if (WindLevel > 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
						else if (WindLevel < 0)
						{
							// A wind of -3 at angle 15 gives 0.32 * -3 = -0.96 per unit of i,
							// against 0.25 * 3 = 0.75 for +3, so the leftward drift is stronger.
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.32f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}
					else if (Mathf.Abs(Angle) == 30f)
					{
						if (WindLevel > 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.3f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
						else if (WindLevel < 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.26f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}
					else if (Mathf.Abs(Angle) == 45f)
					{
						if (WindLevel > 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.3f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
						else if (WindLevel < 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}
					else if (Mathf.Abs(Angle) == 60f)
					{
						if (WindLevel > 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.28f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
						else if (WindLevel < 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.2f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}
					else if (Mathf.Abs(Angle) == 75f)
					{
						if (WindLevel > 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.23f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
						else if (WindLevel < 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.15f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}
					else if (Mathf.Abs(Angle) == 90f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 105f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 120f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
				}

				else if (Mathf.Abs(WindLevel) == 4)
				{
					// At level 4 only angles 30 to 60 split by sign. Angle 90 uses 0.26 for both
					// signs, and the rest use 0.25.
					if (Mathf.Abs(Angle) == 0f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 15f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 30f)
					{
						if (WindLevel > 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
						else if (WindLevel < 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.27f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}
					else if (Mathf.Abs(Angle) == 45f)
					{
						if (WindLevel > 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.3f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
						else if (WindLevel < 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.27f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}
					else if (Mathf.Abs(Angle) == 60f)
					{
						if (WindLevel > 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.27f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
						else if (WindLevel < 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.3f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}
					else if (Mathf.Abs(Angle) == 75f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 90f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.26f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 105f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 120f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
				}

				else if (Mathf.Abs(WindLevel) == 5)
				{
					// At level 5 only angles 60 and 90 split by sign. Angle 75 uses 0.23, and the
					// other angles use 0.25.
					if (Mathf.Abs(Angle) == 0f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 15f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 30f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 45f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 60f)
					{
						if (WindLevel > 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
						else if (WindLevel < 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.29f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
						}
					}
					else if (Mathf.Abs(Angle) == 75f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.23f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 90f)
					{
						// At 90 degrees the vertical gain is i * 0.5 instead of i * 0.8, so round
						// 4 adds 2.0 per step rather than 3.2.
						if (WindLevel > 0)
						{
							// With +5, x gains i * 1.1 per step, against i * -1.0 for -5.
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.22f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.5f);
						}
						else if (WindLevel < 0)
						{
							_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.2f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.5f);
						}
					}
					else if (Mathf.Abs(Angle) == 105f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else if (Mathf.Abs(Angle) == 120f)
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
					else
					{
						_PlayerRigiBody.velocity = new Vector2(_PlayerRigiBody.velocity.x + i * (0.25f * WindLevel), _PlayerRigiBody.velocity.y + i * 0.8f);
					}
				}

				// Each inner step waits 0.005 s, so every round has at least ten extra frame waits
				// after its table pause. For a |WindLevel| above 5, these waits and the end push
				// are all the round does, because no velocity branch matches.
				yield return new WaitForSeconds(0.005f);
			}

		}

    }

}
