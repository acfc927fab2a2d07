/*
 * Moves the object left in its local space at _movespeed units per second and destroys it on
 * touching a Wall-tagged trigger.
 */
using UnityEngine;

public class CPatten4Movement : MonoBehaviour
{
    
    public float _movespeed;

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag.Equals("Wall"))
        {
            Destroy(gameObject);
        }
    }
    void Update()
    {
        transform.Translate(Vector2.left * _movespeed * Time.deltaTime);
    }

    
}
