/*
 * A 3-health enemy with ID 1 that walks toward x = 0 at speed 2. Damage of 1 per hit would take
 * three hits through recibirDamage.
 */
using UnityEngine;

public class Jotun : Enemigo
{
    protected override void Start()
    {
        base.Start();

        ID = 1;
        vida = 3f;
        reward = 1.5f;
        speed = 2f;



        // Left of x = 0 walks right (+1); right of it walks left (-1).
        if (_transform.position.x < 0)
        {
            sentido = 1;
        }
        else
        {
            sentido = -1;
        }

        _rigidbody2D.velocity = Vector2.right * speed * sentido;
        _transform.localScale = new Vector3(_transform.localScale.x * (sentido * -1), _transform.localScale.y, _transform.localScale.z);
    }
}
