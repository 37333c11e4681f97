/*
 * Moves the camera back from (0,0,-10) to (0,3,-25) over 100 s and applies short random shakes.
 * Two step methods push it back further. posActual holds where the camera should rest: echarPatras
 * rebuilds it every frame from the lerp plus the accumulated alejamiento, and the shake returns to
 * it when it ends. The shaking flag keeps echarPatras from overwriting a shake in progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cameraController : MonoBehaviour
{
    private Transform _transform;
    private Vector3 posActual;
    private bool shaking;
    private Vector3 alejamiento;

    private void Start()
    {

        _transform = GetComponent<Transform>();
        posActual = _transform.position;
        StartCoroutine(echarPatras());
    }

    public void meneo()
    {
        // With no argument, the camera shakes twice, about 0.1 s in total.
        StartCoroutine(shake(2));
    }

    public void meneo(int rebotes)
    {
        StartCoroutine(shake(rebotes));
    }

    IEnumerator shake(int rebotes)
    {
        float segundos = 0.05f;
        shaking = true;

        while (rebotes > 0)
        {
            // Each bounce holds a random offset for 0.05 s of real time, so the shake also runs
            // while the game is paused.
            _transform.localPosition = calcularPosition();

            float endTime = Time.realtimeSinceStartup + segundos;

            while (Time.realtimeSinceStartup < endTime)
            {
                yield return 0;
            }

            rebotes--;

        }

        shaking = false;
        _transform.localPosition = posActual;

    }

    Vector3 calcularPosition()
    {
        // x is an absolute value in [-1, 1] and is not added to the current x; y is the current y
        // plus a random value in [-1, 1].
        float randomX = Random.Range(-1f, 1f);
        float randomY = Random.Range(-1f, 1f) + _transform.localPosition.y;

        return new Vector3(randomX, randomY, _transform.localPosition.z);
    }

    public void TickAlejarCamera()
    {
        // Moves 1 unit up for every 5 back. Changing the transform, posActual and alejamiento
        // together keeps the offset after the next echarPatras frame.
        _transform.position = new Vector3(_transform.position.x, _transform.position.y +0.0075f,
            _transform.position.z - 0.0375f);

        posActual = new Vector3(posActual.x, posActual.y + 0.0075f,
            posActual.z - 0.0375f);
        alejamiento = alejamiento + new Vector3(0f, 0.0075f, -0.0375f);
    }

    public void TickAlejarCameraPorHit()
    {
        // Each hit step is five times a regular step: 0.0375 up and 0.1875 back.
        _transform.position = new Vector3(_transform.position.x, _transform.position.y +0.0375f,
            _transform.position.z - 0.1875f);

        posActual = new Vector3(posActual.x, posActual.y + 0.0375f,
            posActual.z - 0.1875f);
        alejamiento = alejamiento + new Vector3(0f, 0.0375f, -0.1875f);
    }

    IEnumerator echarPatras()
    {
        float timeSinceStarted = 0f;
        float tiempoQueDebeTardar = 100f;

        Vector3 posDestino = new Vector3(0f, 3f, -25f);
        Vector3 posOrigen = new Vector3(0f, 0f, -10f);
        bool nv = true;

        while (nv)
        {
            timeSinceStarted = timeSinceStarted + Time.deltaTime;
            // Example: at 50 s with no steps taken, the factor is 0.5, which gives (0, 1.5,
            // -17.5).
            posActual = Vector3.Lerp(posOrigen, posDestino, (timeSinceStarted / tiempoQueDebeTardar)) + alejamiento;

            if (!shaking)
                _transform.position = posActual;

            // Once the loop stops after 100 s, the step methods still move the camera directly.
            if (_transform.position == posDestino || timeSinceStarted > tiempoQueDebeTardar)
            {
                nv = false;
            }

            yield return null;
        }

    }
}
