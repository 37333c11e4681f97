/*
 * The fastest enemy, with ID 2, at speed 5. It walks toward x = 0 and uses the "LoboSFX" sound.
 */
using UnityEngine;

public class Raider : Enemigo
{
    protected override void Start()
    {
        base.Start();

        ID = 2;
        vida = 1f;
        reward = 1.5f;
        speed = 5f;
        // Runs after base.Start(), so it replaces the "TrollSFX" source the base assigned.
        grito = GameObject.Find("LoboSFX").GetComponent<AudioSource>();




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
