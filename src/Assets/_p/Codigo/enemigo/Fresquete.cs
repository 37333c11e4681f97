/*
 * A fast enemy with ID 4 that freezes the player on contact. It then waits 4 s before it can
 * freeze again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fresquete : Enemigo
{
    private bool letItGo = true;
    protected override void Start()
    {
        base.Start();

        ID = 4;
        vida = 1f;
        reward = 2f;
        // Assigned after base.Start(), so these replace the defaults of 1.
        speed = 2.5f;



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


    public override void OnTriggerEnter2D(Collider2D other)
    {
        // The base call runs first, so contact with the base and "corason" is still handled.
        base.OnTriggerEnter2D(other);

        if (other.CompareTag("Player") && letItGo)
        {
            playerController player = other.GetComponent<playerController>();
            // A freeze happens only when this enemy is off cooldown and the player allows it.
            if (player.mePuedoVolverACongelar)
            {
                StartCoroutine(Freeze());
                player.Frozen();
            }
        }
    }

    IEnumerator Freeze()
    {
        // letItGo blocks further freezes until the 4 s wait below ends.
        letItGo = false;
        _animator.SetTrigger("fresquear");
        yield return new WaitForSeconds(4f);
        letItGo = true;
    }
}
