/*
 * Spawns a random enemy prefab at the spawner's x and z on a timer. Two values ramp up with
 * elapsed time: dificultad shifts which part of the enemigos array can be picked, and delay
 * lengthens the wait between spawns. Update advances both ramps each frame and calls spawnEnemigo
 * whenever the timer passes the next randomly chosen interval.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    private float dificultadDestino = 3;
    private float dificultadDuracion = 150;
    private float delayOrigen = 2;
    private float delayDuracion = 300;

    public GameObject Trolete;
    public GameObject Jotun;
    public GameObject Raider;

    public GameObject[] enemigos = null;

    private float timerSpawnBicho;
    private float timerSiguienteBicho;

    private Transform _transform;

    private float dificultad;
    private float timeSinceStarted;
    private float dificultadOrigen;
    private float delay;
    private float delayDestino;

    private int ultimoBicho;

    private void Start()
    {
        _transform = GetComponent<Transform>();

        timerSpawnBicho = 0f;
        // delay is still 0 here, so the first spawn comes 0.5 to 2 s after start.
        timerSiguienteBicho = Random.Range(0.5f, 2) + delay;
    }

    private void Update()
    {
        timeSinceStarted = timeSinceStarted + Time.deltaTime;
        // Mathf.Lerp clamps its factor, so dificultad stops at 3 after 150 s. dificultadOrigen is
        // never assigned, so it is 0; at 75 s, dificultad is 1.5.
        dificultad = Mathf.Lerp(dificultadOrigen, dificultadDestino, timeSinceStarted / dificultadDuracion);
        delay = Mathf.Lerp(delayOrigen, delayDestino, timeSinceStarted / delayDuracion);


        timerSpawnBicho = timerSpawnBicho + Time.deltaTime;

        if (timerSpawnBicho > timerSiguienteBicho)
        {


            spawnEnemigo();
            timerSpawnBicho = 0f;
            // The interval is drawn again after each spawn, so a rising delay spaces later spawns
            // further apart.
            timerSiguienteBicho = Random.Range(0.5f, 2) + delay;
        }
    }

    void spawnEnemigo()
    {
        // Truncated, so dificultad 1.5 gives index 1. The draw below then covers slots index to
        // index + 9, which is 1 to 10 in that case.
        int index = (int)dificultad;
        int numeritoRandom;

        // Redraws until the result is not 10, so slot 10 never spawns twice in a row.
        if (ultimoBicho == 10)
        {
            do
            {
                numeritoRandom = Random.Range(0, 10) + index;
            } while (numeritoRandom == 10);
        }
        else
            numeritoRandom = Random.Range(0, 10) + index;


        // The y comes from the prefab's own localPosition, so each enemy type keeps its own
        // height.
        Instantiate(enemigos[numeritoRandom], new Vector3(_transform.position.x, enemigos[numeritoRandom].transform.localPosition.y, _transform.position.z), _transform.rotation);

        ultimoBicho = numeritoRandom;
    }
}
