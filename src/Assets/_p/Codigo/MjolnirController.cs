/*
 * Drives the thrown hammer projectile. It flies horizontally in the player's facing direction at
 * twice the player's speed. It kills each enemy it touches outright, scoring them through the
 * player, and keeps flying until it hits the map edge.
 */
using UnityEngine;

public class MjolnirController : MonoBehaviour
{
    private playerController player;

    private void Start()
    {
        player = GameObject.Find("Player").GetComponent<playerController>();

        transform.localScale = new Vector3(player.sentido, 1, 1);
        GetComponent<Rigidbody2D>().velocity = Vector2.right * (player.speed * 2) * player.sentido;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("enemigo"))
        {
            Enemigo enemigo = other.GetComponent<Enemigo>();
            player.SalirSangre(1, enemigo.transform);
            player.ActualizarScorePorMatar(enemigo.reward);
            // Calls Morir directly instead of recibirDamage, so vida and the ID 3 distance check
            // do not apply.
            enemigo.Morir();
            player.AumentarCombo(1);
            player.SonidoHit();
        }

        if (other.CompareTag("FinDelMapa"))
        {
            Destroy(this.gameObject);
        }
    }
}
