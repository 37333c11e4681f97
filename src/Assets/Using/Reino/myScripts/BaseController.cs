/*
 * Runs the base's health and the match clock. Every 0.25 s, up to 400 times, Crecer raises the
 * player's speed and moves the limit transforms apart. On its own 0.25 s timer, Doler adds damage
 * while bichosDentro is above zero, and Dentellada adds 15 at once. Reaching 100 hp calls
 * GameOver, which stops time and shows the results after three real seconds. Start also launches
 * three 100-second Lerp coroutines that slide the rune covers 17.8 units apart and stretch the
 * base's x scale to 6.825.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using CylaLio;

public class BaseController : MonoBehaviour
{
    private float timerCrecer, intervaloCrecer;
    public float hp;
    private float timerDoler, intervaloDoler;
    public int bichosDentro;
    private Transform _transform;
	public Slider vidaMeter;
	public GameObject panelResultados;
	public Animator fadeAnimator;
	public Text scoreActual;
	private float timerPartida;
	public Text timerText;
	public bool terminado;
	private playerController player;
	public cameraController cam;
	public Transform limitLeft;
	public Transform limitRight;
	/// <summary>
	/// Capped at 400 ticks, so the speed gain tops out at 400 × 0.04 = 16 and each limit moves 12
	/// units.
	/// </summary>
	public int ticksCrecer;
	public Transform tapaRunaIzq;
	public Transform tapaRunaDch;
	private Vector3 posOrigenTapaRunaIzq;
	private Vector3 posOrigenTapaRunaDch;
	private Vector3 posDestinoTapaRunaIzq;
	private Vector3 posDestinoTapaRunaDch;
	private Vector3 scaleOrigen;
	private Vector3 scaleDestino;
	public AudioSource truenoSound;
	public bool maxBaseSize;
	public HUD hudController;

    void Start()
    {
        timerCrecer = 0.0f;
        intervaloCrecer = 0.25f;
        hp = 0;
        timerDoler = 0;
        intervaloDoler = 0.25f;
        bichosDentro = 0;
		timerPartida = 0.0f;
		ticksCrecer = 0;
        _transform = GetComponent<Transform>();
		scoreActual.text = DatosImportantes.scoreActual.ToString ();
		terminado = false;
		player = GameObject.Find ("Player").GetComponent<playerController> ();
		posOrigenTapaRunaIzq = tapaRunaIzq.position;
		posOrigenTapaRunaDch = tapaRunaDch.position;
		posDestinoTapaRunaIzq = new Vector3 (tapaRunaIzq.position.x - 17.8f, tapaRunaIzq.position.y, tapaRunaIzq.position.z);
		posDestinoTapaRunaDch = new Vector3 (tapaRunaDch.position.x + 17.8f, tapaRunaDch.position.y, tapaRunaDch.position.z);
		scaleOrigen = _transform.localScale;
		scaleDestino = new Vector3 (6.825f, _transform.localScale.y, _transform.localScale.z);
		IniciarCrecimientos (0);
    }

    void Update()
    {
		if (!terminado) {
			if(ticksCrecer<400){
	             timerCrecer += Time.deltaTime;
	             if (timerCrecer > intervaloCrecer)
	             {
	                 timerCrecer = 0;
					 ticksCrecer++;
	                 Crecer();
	             }
			}
             timerDoler += Time.deltaTime;
             if (timerDoler > intervaloDoler)
             {
                 timerDoler = 0;
                 if (bichosDentro > 0)
                 {
                     Doler();
                 }
             }

			timerPartida +=  Time.deltaTime;
			// For timerPartida = 75.437 this gives minutes "01", seconds "15" and hundredths
			// floor(7543.7 % 100) = 43, shown as "01:15.43".
			string minutos = Mathf.Floor (timerPartida/60).ToString ("00");
			string segundos = Mathf.Floor (timerPartida % 60).ToString ("00");
			string zoquetico = Mathf.Floor ((timerPartida * 100) % 100).ToString ("00");
			timerText.text = string.Empty + minutos+":"+segundos+"."+zoquetico;
		}
    }
    
    private void Crecer()
    {
         player.speed+=0.04f;
		limitLeft.Translate(-0.03f,0,0);
		limitRight.Translate(0.03f,0,0);
    }
    
    private void Doler()
    {
        // Damage grows with the enemies inside: three give 0.5 + 1.5 = 2 per tick, about 8 per
        // second.
        hp += 0.5f+bichosDentro*0.5f;
		vidaMeter.value = hp;
		if (hp >= 100) {
			GameOver ();
		}
    }

	public void Dentellada(){
		hp += 15.0f;
		vidaMeter.value = hp;
		if (hp >= 100) {
			GameOver ();
		}
	}

	void OnTriggerEnter2D(Collider2D other){
	}

	public void GameOver(){
		DatosImportantes.timer = timerPartida;
		terminado = true;
		player.gameOver = true;
		fadeAnimator.SetTrigger ("fade");
		// With timeScale 0 the deltaTime timers stop, so EsperadorResultador waits on
		// realtimeSinceStartup instead.
		Time.timeScale = 0;
		truenoSound.Play ();
		cam.meneo (60);
		StartCoroutine (EsperadorResultador ());
		// Achievement 13 unlocks when the per-type kill counts add up to zero.
		int suma = 0;
		for (int i = 0; i < DatosImportantes.enemigosMatados.Length; i++) {
			suma += DatosImportantes.enemigosMatados [i];
		}
		if (suma == 0) {
			SocialFeatures.unlockAchievement (13);
		}
	}

	IEnumerator EsperadorResultador(){
		float endTime = Time.realtimeSinceStartup+3;
		while (Time.realtimeSinceStartup < endTime){yield return 0;}
		panelResultados.SetActive (true);
		hudController.LanzarPrecarga ();
		if (!InAppFeatures.QuitarAds) {
			AdsFeatures.ShowIntertitial ();
		}
	}

	/// <summary>
	/// timeSinceStarted is a start offset, so passing 50 with duracion 100 begins halfway along.
	/// Lerp clamps t to 1, so the transform ends exactly at destino.
	/// </summary>
	IEnumerator MoverSuavecico(Transform tr, Vector3 origen, Vector3 destino, float duracion, float timeSinceStarted){
		bool nv = true;
		while(nv){
			timeSinceStarted += Time.deltaTime;
			tr.position = Vector3.Lerp (origen, destino, timeSinceStarted / duracion);
			if(tr.position == destino || timeSinceStarted > duracion){
				nv = false;
			}
			yield return null;
		}
	}

	/// <summary>
	/// maxBaseSize is false while the scale is changing and becomes true once the target or the
	/// duration is reached.
	/// </summary>
	IEnumerator CrecerSuavecico(Transform tr, Vector3 origen, Vector3 destino, float duracion, float timeSinceStarted){
		maxBaseSize = false;
		bool nv = true;
		while(nv){
			timeSinceStarted += Time.deltaTime;
			tr.localScale = Vector3.Lerp (origen, destino, timeSinceStarted / duracion);
			if(tr.localScale == destino || timeSinceStarted > duracion){
				nv = false;
			}
			yield return null;
		}
		maxBaseSize = true;
	}

	/// <summary>
	/// f is the elapsed time to start from. Each call starts three new coroutines from the stored
	/// origins without stopping ones already running.
	/// </summary>
	public void IniciarCrecimientos(float f){
		StartCoroutine (MoverSuavecico (tapaRunaIzq, posOrigenTapaRunaIzq, posDestinoTapaRunaIzq, 100.0f, f));
		StartCoroutine (MoverSuavecico (tapaRunaDch, posOrigenTapaRunaDch, posDestinoTapaRunaDch, 100.0f, f));
		StartCoroutine (CrecerSuavecico (_transform, scaleOrigen, scaleDestino, 100.0f, f));
	}
}
