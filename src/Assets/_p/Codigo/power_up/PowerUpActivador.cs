/*
 * Runs the four special attacks. ActivarPowerUp picks one by number 1 to 4, counts its use in
 * DatosImportantes.powerUpsUsados and runs it. It works through the player, the base and effect
 * prefabs, all found by object name in Start. The counters are reset to four zeros each time this
 * component starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PowerUpActivador : MonoBehaviour
{
    private Transform playerTr;
    private playerController player;
    private BaseController baseController;

    public GameObject MjolnirPrefab;
    public GameObject LightningPrefab;

    public Animator Flash;
    public Animator RunaSangreAnimator;

    private delegate void Ataque();
    private Ataque AtaqueEspecial;

    private AudioSource GungnirSFX;
    private AudioSource MjolnirSFX;
    private AudioSource MeadSFX;
    private AudioSource CuernoSFX;

    public Text scoreLabel;
    public Text scoreText;
    private float tiempoMeadRestante;
    private void Start()
    {
        playerTr = GameObject.Find("Player").GetComponent<Transform>();
        player = GameObject.Find("Player").GetComponent<playerController>();
        baseController = GameObject.Find("base").GetComponent<BaseController>();

        DatosImportantes.powerUpsUsados = new int[4];

        GungnirSFX = GameObject.Find("GungnirSFX").GetComponent<AudioSource>();
        MjolnirSFX = GameObject.Find("MjolnirSFX").GetComponent<AudioSource>();
        MeadSFX = GameObject.Find("MeadSFX").GetComponent<AudioSource>();
        CuernoSFX = GameObject.Find("CuernoSFX").GetComponent<AudioSource>();
    }

    /// <summary>
    /// powerUp is expected to be 1 to 4; its counter sits at index powerUp - 1.
    /// </summary>
    public void ActivarPowerUp(int powerUp)
    {
        switch (powerUp)
        {
            case 1:
                AtaqueEspecial = AtaqueEspecial1;
                break;
            case 2:
                AtaqueEspecial = AtaqueEspecial2;
                break;
            case 3:
                AtaqueEspecial = AtaqueEspecial3;
                break;
            case 4:
                AtaqueEspecial = AtaqueEspecial4;
                break;
        }
        DatosImportantes.powerUpsUsados[powerUp - 1]++;
        AtaqueEspecial();
    }

    void AtaqueEspecial1()
    {
        bool hit = false;
        Flash.SetTrigger("Flash");
        GungnirSFX.Play();
        // Covers every live Enemigo, whatever its vida or ID.
        Enemigo[] enemigos = FindObjectsOfType<Enemigo>();

        foreach (Enemigo enemigo in enemigos)
        {
            Transform enemigoT = enemigo.GetComponent<Transform>();
            player.SalirSangre(1, enemigoT);
            GameObject temp = Instantiate(LightningPrefab, enemigoT.position, Quaternion.identity);
            Destroy(temp, 1f);
            player.ActualizarScorePorMatar(enemigo.reward);
            enemigo.Morir();
            player.AumentarCombo(1);
            // hit ends up true if at least one enemy was killed.
            if (!hit)
                hit = true;
        }

        // The combo check with false runs only when nothing was hit.
        if (hit)
            player.SonidoTasty();
        else
            player.ComprobarCombo(false);
    }

    void AtaqueEspecial2()
    {
        Instantiate(MjolnirPrefab, playerTr.position, Quaternion.identity);
        MjolnirSFX.Play();
    }

    void AtaqueEspecial3()
    {
        MeadSFX.Play();

        // If a mead effect is already running, its timer goes back to 10 s instead of starting a
        // second coroutine. Example: with 3 s left, a second mead makes it 10 s, not 13.
        if (tiempoMeadRestante > 0f)
        {
            tiempoMeadRestante = 10f;
        }
        else
            StartCoroutine(Mead());
    }

    IEnumerator Mead()
    {
        Flash.SetTrigger("FlashRed");
        player.GestionarBerserker(true);
        scoreText.color = Color.red;
        scoreLabel.color = Color.red;
        tiempoMeadRestante = 10f;
        // Uses scaled time, so the effect does not count down while timeScale is 0.
        while (tiempoMeadRestante > 0f)
        {
            tiempoMeadRestante -= Time.deltaTime;
            yield return null;
        }
        player.GestionarBerserker(false);
        scoreText.color = Color.white;
        scoreLabel.color = Color.white;
    }

    void AtaqueEspecial4()
    {
        CuernoSFX.Play();
        RunaSangreAnimator.SetTrigger("Blink");
        // The base grows with a value of 75.
        baseController.IniciarCrecimientos(75f);
    }
}
