/*
 * Drives the end-of-round and results screen: Escape, the retry, menu and submit buttons, the
 * stats panel and the offline notice. Every scene change runs through a coroutine. It starts a
 * fade, closes the "tema" soundtrack, waits one second of real time, resets Time.timeScale and
 * then loads. The menu can be loaded ahead of time: LanzarPrecarga starts an async load that is
 * held back from activating, and cargarPrecargado activates it later, so LanzarPrecarga has to run
 * before the menu button is used.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HUD : MonoBehaviour
{
    public Animator fadeResultados;
    public InputField inputNombre;
    public GameObject statsPanel;
    public GameObject noInternetPanel;

    public Animator fadeAnimator;

    AsyncOperation carga;

    private void Start()
    {
        if (statsPanel.activeInHierarchy)
        {
            statsPanel.SetActive(false);
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // When the results screen is showing, Escape uses the preloaded menu; otherwise it
            // loads the menu scene directly.
            if (fadeResultados.gameObject.activeInHierarchy)
            {
                BotonMenu();
            }
            else
                StartCoroutine(cargarNivel("0_menu"));
        }
    }

    void ActualizarNombre()
    {
        // An empty name field falls back to "Heimdall".
        string nombre = "Heimdall";
        if (inputNombre.text != string.Empty)
        {
            nombre = inputNombre.text;
        }
        DatosImportantes.nombre = nombre;
    }

    public void BotonSubmit()
    {
        if (DatosImportantes.conectadoInternet)
        {
            ActualizarNombre();
            StartCoroutine(cargarNivel("2_scores"));
        }
        else
        {
            StartCoroutine(MostrarNoInternetPanel());

        }
    }

    public void BotonRetry()
    {
        StartCoroutine(cargarNivel("1_game"));
    }

    public void BotonMenu()
    {
        StartCoroutine(cargarPrecargado());
    }

    IEnumerator cargarNivel(string nombre)
    {
        if (fadeResultados.gameObject.activeInHierarchy)
        {
            // If the animator is not in its "abierto" state, the coroutine ends without loading
            // anything.
            if (fadeResultados.GetCurrentAnimatorStateInfo(0).IsName("abierto"))
            {
                fadeResultados.SetTrigger("fade");
                GameObject.Find("tema").GetComponent<soundtrack>().cerrar();
                // Real time is used because timeScale may be 0 here, which would stop a scaled
                // timer such as WaitForSeconds.
                float endTime = Time.realtimeSinceStartup + 1f;

                while (Time.realtimeSinceStartup < endTime)
                {
                    yield return 0;
                }

                // Reset before loading so the next scene does not start frozen.
                Time.timeScale = 1f;
                SceneManager.LoadScene(nombre);
            }
        }
        else
        {
            if (fadeAnimator.GetCurrentAnimatorStateInfo(0).IsName("abierto"))
            {
                fadeAnimator.SetTrigger("fadePrisa");
                GameObject.Find("tema").GetComponent<soundtrack>().cerrar();
                float endTime = Time.realtimeSinceStartup + 1f;

                while (Time.realtimeSinceStartup < endTime)
                {
                    yield return 0;
                }

                Time.timeScale = 1f;
                SceneManager.LoadScene(nombre);
            }
        }
    }

    public void toggleStats()
    {
        statsPanel.SetActive(!statsPanel.activeInHierarchy);
    }

    IEnumerator preCargarEscenaMenu()
    {
        carga = SceneManager.LoadSceneAsync("0_menu");
        // While activation is blocked, Unity holds progress at 0.9, so the loop below ends at that
        // point and the scene waits there.
        carga.allowSceneActivation = false;


        bool apuntico = false;

        while (!apuntico)
        {
            // Check the curLoad progress
            float loadProgress = carga.progress;

            if (loadProgress >= 0.9f)
            {
                apuntico = true;
            }

            yield return null;
        }

        yield return carga;
    }

    IEnumerator cargarPrecargado()
    {
        if (fadeResultados.GetCurrentAnimatorStateInfo(0).IsName("abierto"))
        {
            fadeResultados.SetTrigger("fade");
            GameObject.Find("tema").GetComponent<soundtrack>().cerrar();
            float endTime = Time.realtimeSinceStartup + 1f;

            while (Time.realtimeSinceStartup < endTime)
            {
                yield return 0;
            }

            Time.timeScale = 1f;
            // carga is only set in preCargarEscenaMenu, so LanzarPrecarga must have run first;
            // this lets the waiting load finish.
            carga.allowSceneActivation = true;
        }
    }

    public void LanzarPrecarga()
    {
        StartCoroutine(preCargarEscenaMenu());
    }

    IEnumerator MostrarNoInternetPanel()
    {
        noInternetPanel.SetActive(true);

        // Shows the notice for 2 s of real time, so it also works while the game is paused.
        float endTime = Time.realtimeSinceStartup + 2f;

        while (Time.realtimeSinceStartup < endTime)
        {
            // wait
            yield return null;
        }

        noInternetPanel.SetActive(false);
    }
}
