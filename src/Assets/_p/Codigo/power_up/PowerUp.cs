/*
 * A dropped power-up. It falls as a solid body until it comes to rest below y = 15. It then
 * becomes a trigger with gravity off and plays its landed animation. After 3 s it fades out and is
 * destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PowerUp : MonoBehaviour
{
    public int id;
    public bool auto;

    private BoxCollider2D _collider;
    private Rigidbody2D _rigidbody;
    private Transform _transform;
    private SpriteRenderer _sprite;
    private Animator _animator;

    private void Start()
    {
        _collider = GetComponent<BoxCollider2D>();
        _rigidbody = GetComponent<Rigidbody2D>();
        _transform = GetComponent<Transform>();
        _sprite = GetComponent<SpriteRenderer>();
        _animator = GetComponent<Animator>();

        // PowerUpSpawner sets id right after Instantiate, before this Start runs, so the animator
        // gets the right type.
        _animator.SetInteger("TipoID", id);
    }

    private void Update()
    {
        // The trigger check means landing is handled only once.
        if (!_collider.isTrigger)
        {
            if (_transform.position.y < 15)
            {
                // Exact zero velocity is used to mean the body has come to rest.
                if (_rigidbody.velocity == Vector2.zero)
                {
                    _collider.isTrigger = true;
                    _rigidbody.gravityScale = 0f;
                    _animator.SetTrigger("EnElSuelo");
                    StartCoroutine(SelfDestruct());
                }
            }
        }
    }

    IEnumerator SelfDestruct()
    {
        // Waits 3 s after landing. Alpha then drops by 0.5 per second, so a fully opaque sprite
        // fades in about 2 s.
        yield return new WaitForSeconds(3);
        float fadeSpeed = 0.5f;
        bool nv = true;

        while (nv)
        {
            _sprite.color = new Color(255, 255, 255, _sprite.color.a - (Time.deltaTime * fadeSpeed));

            if (_sprite.color.a <= 0)
            {
                nv = false;

            }

            yield return null;
        }

        Destroy(this.gameObject);
    }
}
