/*
 * Moves the object sideways at _Movespeed units per second and turns around on touching a
 * Wall-tagged trigger, mirroring each assigned body-part sprite to face the new way.
 */
using UnityEngine;

public class Cpatten2Movement : MonoBehaviour {

	public float _Movespeed;
	public SpriteRenderer _Head;
	public SpriteRenderer _Body;
	public SpriteRenderer _Front_LeftLeg;
	public SpriteRenderer _Front_RightLeg;
	public SpriteRenderer _Back_LeftLeg;
	public SpriteRenderer _Back_RightLeg;

	private void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag.Equals ("Wall")) {
			// Negating the speed reverses the direction of the Translate call in Update, and a
			// positive speed moves left. Null checks skip any part left unassigned.
			_Movespeed = _Movespeed * -1;
			if (_Head != null) {
				_Head.flipX = !_Head.flipX;
			}
			if (_Body != null) {
				_Body.flipX = !_Body.flipX;
			}
			if (_Front_LeftLeg != null) {
				_Front_LeftLeg.flipX = !_Front_LeftLeg.flipX;
			}
			if (_Front_RightLeg != null) {
				_Front_RightLeg.flipX = !_Front_RightLeg.flipX;
			}
			if (_Back_LeftLeg != null) {
				_Back_LeftLeg.flipX = !_Back_LeftLeg.flipX;
			}
			if (_Back_RightLeg != null) {
				_Back_RightLeg.flipX = !_Back_RightLeg.flipX;
			}
		}
	}

	void Update()
	{
		transform.Translate(Vector2.left * _Movespeed * Time.deltaTime);
	}
}
