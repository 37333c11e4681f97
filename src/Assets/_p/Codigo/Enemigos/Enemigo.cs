/*
 * Defines the shared behaviour of every walking enemy: setup in Start, taking damage, dying and
 * reaching the base. Subclasses call base.Start() first and then overwrite ID, vida, reward, speed
 * and walking direction, so the defaults set here only last until the override runs. Trigger
 * callbacks keep the base's bichosDentro count in step with estoyEnBase. Each way out (Morir, or
 * LlegarAbase after touching "corason") takes the enemy back out of that count before destroying
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemigo : MonoBehaviour
{
    public BaseController _base;

    public bool estoyEnBase;
    public int ID;
    public float vida;
    public float reward;
    public float speed;
    public int sentido;

    protected Animator _animator;
    protected Collider2D _collider;
    protected Transform _transform;
    protected Rigidbody2D _rigidbody2D;
    protected AudioSource grito;

    protected virtual void Start()
    {
        // Found by object name, so the scene must contain objects named "base" and "TrollSFX".
        _base = GameObject.Find("base").GetComponent<BaseController>();
        _animator = GetComponent<Animator>();
        _collider = GetComponent<Collider2D>();
        _transform = GetComponent<Transform>();
        _rigidbody2D = GetComponent<Rigidbody2D>();
        grito = GameObject.Find("TrollSFX").GetComponent<AudioSource>();

        estoyEnBase = false;


        vida = 1f;
        reward = 1f;
        speed = 1f;
    }

    /// <summary>
    /// Returns 0 when no damage is applied, 1 when hit but still alive, and 2 when the hit kills
    /// it.
    /// </summary>
    public int recibirDamage(float damage, Vector3 posPlayer)
    {
        // For ID 3, only the x distance from x = 0 is compared. Example: enemy at x = -4 and
        // player at x = -6 gives 6 > 5.5, so the hit lands; a player at x = -5 gives 5 > 5.5,
        // which is false, so it returns 0.
        if (ID == 3)
        {
            Vector3 ground = Vector3.zero;

            Vector3 me = new Vector3(_transform.position.x, 0, 0);
            Vector3 player = new Vector3(posPlayer.x, 0, 0);

            float distanciaMe = Vector3.Distance(ground, me);
            float distanciaPlayer = Vector3.Distance(ground, player);

            if (distanciaPlayer > distanciaMe + 1.5f)
            {
                vida -= damage;


                if (vida <= 0)
                {
                    Morir();
                    return 2;
                }
                else
                    return 1;
            }
            else
                return 0;
        }
        else
        {
            vida -= damage;


            if (vida <= 0)
            {
                Morir();
                return 2;
            }
            else
                return 1;
        }
    }

    public void Morir()
    {
        if (estoyEnBase)
        {
            // An enemy killed inside the base must leave the count, because no trigger exit
            // follows the Destroy below.
            _base.bichosDentro--;
        }


        DatosImportantes.kills = DatosImportantes.kills + 1;

        // Indexed by ID, so every subclass ID must be a valid index into this array.
        DatosImportantes.enemigosMatados[ID] = DatosImportantes.enemigosMatados[ID] + 1;

        Destroy(this.gameObject);
    }

    public virtual void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("corason"))
            StartCoroutine(LlegarAbase());


        // The estoyEnBase guard stops a repeated enter from counting the same enemy twice; the
        // exit handler below undoes it only once.
        if (other.CompareTag("base") && !estoyEnBase)
        {
            estoyEnBase = true;
            _base.bichosDentro++;


        }
    }

    public virtual void OnTriggerExit2D(Collider2D other)
    {


        if (other.CompareTag("base") && estoyEnBase)
        {
            estoyEnBase = false;
            _base.bichosDentro--;


        }
    }

    IEnumerator LlegarAbase()
    {
        // With the collider off, no more triggers or hits reach this enemy during the 0.8 s delay.
        _collider.enabled = false;
        _animator.SetTrigger("tp");

        grito.Play();

        yield return new WaitForSeconds(0.8f);
        _base.Dentellada();

        // This path destroys the object without calling Morir, so the base count is fixed here and
        // no kill is recorded.
        if (estoyEnBase)
        {
            _base.bichosDentro--;
        }

        Destroy(this.gameObject);
    }
}
