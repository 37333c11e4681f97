/*
 * Controls the player in a side-scrolling arena. It runs between two limits, turns, dashes and
 * attacks enemies with linecasts, and keeps combo, score, power-ups, freezing and berserker mode.
 * Update turns Z/M keys and left/right half-screen touches into hold timers: a short Z press
 * turns, and a Z hold over 0.3 s dashes. An M press attacks at once, and an M hold for the cast
 * time arms a special attack that fires on release. Hits update the combo and the score in the
 * shared DatosImportantes statics that Awake resets. The coroutines share their state flags with
 * Update.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using CylaLio;

public class playerController : MonoBehaviour
{
	public cameraController cam;
	
	public float speed;
	/// <summary>
	/// Holds +1 or -1. It scales the movement in Mover and is flipped by MediaVuelta.
	/// </summary>
	public int sentido;

	private Animator _animator;
	private Transform _transform;

	public Transform limitLeft;
	public Transform limitRight;

	public AudioSource[] hitSFX;

	public Transform alcanceNormal;
	public Transform alcanceNormalTrasero;

	public int combo;

	/// <summary>
	/// True when the last Atacar touched at least one enemy; a false value passed to ComprobarCombo
	/// resets the combo.
	/// </summary>
	private bool banderaCombo = false;
	/// <summary>
	/// Atacar sets this while the special attack is recharged, so the combo check waits until M or
	/// the right-half touch is released.
	/// </summary>
	private bool comprobarComboCuandoLevanteElDedo = false;

	Text scoreActualText;
	Text comboText;

	public float timerMantenerPulsadoZ = 0f;
	public bool banderaMantenerPulsadoZ = false;
	public float timerMantenerPulsadoM = 0f;
	public bool banderaMantenerPulsadoM = false;

	bool haciendoDash = false;
	public bool recargadoDash = false;

	float tiempoDeCasteoDelAtaqueEspecial;
	bool hacerAtaqueEspecial = false;
	public bool recargadoAtaqueEspecial = false;

	/// <summary>
	/// posiAnim is the normalized animation time where a hit began. cerrarAnim asks Update to
	/// return to the run animation from that point.
	/// </summary>
	float posiAnim;
	float posiAnimNormalized;
	float posiEmpiezaAtacarAnim;
	bool cerrarAnim = false;

	public GameObject[] tiposDeSangre;

	public Text tastyText;
	public string[] tastys;

	public Image tastySangre;

	public AudioSource tastySound;

	public bool gameOver = false;

	Transform trBaseRuna;

	PowerUpActivador powerUpActivador;
	public int powerUp;

	bool berserker = false;
	/// <summary>
	/// Score multiplier: 1 normally, 1.5 in berserker mode.
	/// </summary>
	float bonusScore = 1;

	bool congelado = false;
	/// <summary>
	/// Blocks a new freeze until 1 s after the previous freeze ends.
	/// </summary>
	public bool mePuedoVolverACongelar = true;

	public Image LeftSkillIcon;
	public Image rightSkillIcon;
	public Sprite[] skillIcons;

	public Text LeftSkillCd;
	public Text RightSkillCd;

	public Animator rightSkillAnimator;

	AudioSource powerUpSFX;
	AudioSource FresquearSFX;

	public bool comprobarSiCancelarGiro = false;
	public bool giroCancelado = false;
	public float timerCancelarGiro = 0;

	/// <summary>
	/// Clears the run's shared statistics so the results screen reads only this run.
	/// </summary>
	void Awake ()
	{
		DatosImportantes.scoreActual = 0;
		DatosImportantes.scoreTotal = 0;
		DatosImportantes.timer = 0;
		DatosImportantes.nombre = "Heimdall";
		DatosImportantes.kills = 0;
		DatosImportantes.comboMax = 0;
		DatosImportantes.enemigosMatados = new int[5];
		DatosImportantes.hePerdidoElComboAlMenosUnaVez = false;
	}

	void Start ()
	{
		_transform = GetComponent<Transform>();
		_animator = GetComponent<Animator>();

		// Objects are looked up by exact name. A missing object makes GetComponent throw.
		scoreActualText = GameObject.Find("ActualScoreText").GetComponent<Text>();
		comboText = GameObject.Find("comboText").GetComponent<Text>();
		trBaseRuna = GameObject.Find("base").GetComponent<Transform>();
		powerUpActivador = GameObject.Find("PowerUpManager").GetComponent<PowerUpActivador>();

		sentido = 1;
		speed = 10;
		combo = 0;

		tiempoDeCasteoDelAtaqueEspecial = 0.5f;

		recargadoAtaqueEspecial = true;
		recargadoDash = true;

		GameObject.Find("tema").GetComponent<soundtrack>().abrir();

		powerUpSFX = GameObject.Find("PickUpPowerUp").GetComponent<AudioSource>();
		FresquearSFX = GameObject.Find("FresquearSFX").GetComponent<AudioSource>();
	}
	
	void Update ()
	{
		// The dash is armed only when recharged, but the turn-cancel timer always starts.
		if (Input.GetKeyDown(KeyCode.Z) && !gameOver && !congelado)
		{
			if (recargadoDash)
				banderaMantenerPulsadoZ = true;
			
			comprobarSiCancelarGiro = true;
			giroCancelado = false;
			timerCancelarGiro = 0;
		}
		
		if (Input.GetKeyUp(KeyCode.Z) && !gameOver)
		{
			banderaMantenerPulsadoZ = false;
			timerMantenerPulsadoZ = 0;

			// The turn happens on release only if no dash is running and the hold stayed within
			// 0.3 s. Released at 0.2 s, it turns; released at 0.4 s, giroCancelado is already
			// true, so it does not turn.
			if (!haciendoDash && !giroCancelado && !congelado)
				MediaVuelta();

			comprobarSiCancelarGiro = false;
		}

		if (Input.GetKeyDown(KeyCode.M) && !gameOver && !congelado)
		{
			// Each press makes an immediate single-target attack. Holding only decides whether the
			// special attack is armed.
			Atacar(1, 1, alcanceNormal.position);
			if (recargadoAtaqueEspecial)
				banderaMantenerPulsadoM = true;
		}

		if (Input.GetKeyUp(KeyCode.M) && !gameOver)
		{
			banderaMantenerPulsadoM = false;
			timerMantenerPulsadoM = 0;

			// If the special attack is armed, release fires it. Otherwise, release runs any combo
			// check deferred by Atacar.
			if (hacerAtaqueEspecial && !congelado)
			{
				StartCoroutine(AtaqueEspecial());
				hacerAtaqueEspecial = false;
				rightSkillAnimator.SetBool("Blink",false);
			}
			else
			{
				if (comprobarComboCuandoLevanteElDedo)
					ComprobarCombo(banderaCombo);
			}
		}

		// Touches mirror the keys: the right half of the screen acts as M and the left half as Z.
		// Each touch is handled on its own.
		foreach(Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began && !gameOver && !congelado)
			{
				if (touch.position.x > Screen.width * 0.5)
				{
					Atacar(1, 1, alcanceNormal.position);
					if (recargadoAtaqueEspecial)
						banderaMantenerPulsadoM = true;
				}
				else
				{
					if (recargadoDash)
						banderaMantenerPulsadoZ = true;
					
					comprobarSiCancelarGiro = true;
					giroCancelado = false;
					timerCancelarGiro = 0;
				}
			}

			if (touch.phase == TouchPhase.Ended && !gameOver)
			{
				if (touch.position.x > Screen.width * 0.5)
				{
					banderaMantenerPulsadoM = false;
					timerMantenerPulsadoM = 0;

					if (hacerAtaqueEspecial && !congelado)
					{
						StartCoroutine(AtaqueEspecial());
						hacerAtaqueEspecial = false;
						rightSkillAnimator.SetBool("Blink",false);
					}
					else
					{
						if (comprobarComboCuandoLevanteElDedo)
							ComprobarCombo(banderaCombo);
					}
				}
				else
				{
					banderaMantenerPulsadoZ = false;
					timerMantenerPulsadoZ = 0;

					if (!haciendoDash && !giroCancelado && !congelado)
						MediaVuelta();
					
					comprobarSiCancelarGiro = false;
				}
			}
		}

		if (!congelado)
			Mover();

		if (comprobarSiCancelarGiro)
		{
			timerCancelarGiro += Time.deltaTime;

			// The same 0.3 s threshold also starts the dash, so a long Z hold dashes without
			// turning.
			if (timerCancelarGiro > 0.3f)
			{
				giroCancelado = true;
				comprobarSiCancelarGiro = false;
			}
		}

		if (banderaMantenerPulsadoZ)
		{
			timerMantenerPulsadoZ += Time.deltaTime;

			if (timerMantenerPulsadoZ > 0.3f)
			{
				StartCoroutine(Dash());
				banderaMantenerPulsadoZ = false;
			}
		}

		// Once the special is armed, the timer stops growing. The flag stays set until release or
		// a freeze.
		if (banderaMantenerPulsadoM && hacerAtaqueEspecial == false)
		{
			timerMantenerPulsadoM += Time.deltaTime;

			if (timerMantenerPulsadoM >= tiempoDeCasteoDelAtaqueEspecial)
			{
				hacerAtaqueEspecial = true;
				rightSkillAnimator.SetBool("Blink",true);
			}
		}

		// Example: a hit started at normalized time 2.30 resumes running at 2.424 or later, at
		// that same time, keeping the run cycle in phase.
		if (cerrarAnim)
		{
			posiAnimNormalized = _animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if (posiAnimNormalized >= posiAnim + 0.124f)
			{
				posiAnim = posiAnimNormalized;
				if (berserker)
					_animator.Play("correrR", 0, posiAnim);
				else
					_animator.Play("correr", 0, posiAnim);
				cerrarAnim = false;
			}
		}
	}

	/// <summary>
	/// Direction and the sign of the x scale change together, so the sprite always faces the way it
	/// moves.
	/// </summary>
	void MediaVuelta ()
	{
		sentido = sentido * -1;
		_transform.localScale = new Vector3(_transform.localScale.x * -1, _transform.localScale.y, _transform.localScale.z);
	}
	
	void Mover ()
	{
		Vector2 delta = _transform.right * sentido * speed * Time.deltaTime;

		// At a limit the player turns instead of moving. Reaching a limit also ends any dash.
		if ((sentido > 0 && _transform.position.x < limitRight.position.x) || (sentido < 0 && _transform.position.x > limitLeft.position.x))
			_transform.Translate(delta.x, delta.y, 0);
		else
		{
			MediaVuelta();
			if (haciendoDash)
				haciendoDash = false;
		}
			
	}

	/// <summary>
	/// Speed rises by 1.5 times its value, so 10 becomes 25 and goes back to 10 afterwards. The
	/// dash covers 10 units plus the x scale of base. It ends when the player passes the
	/// destination, or earlier if Mover or a freeze clears haciendoDash. A 5 s cooldown follows.
	/// </summary>
	IEnumerator Dash ()
	{
		float cd = 5f;

		float vel = speed * 1.5f;
		speed += vel;

		if (berserker)
			_animator.Play("dashR");
		else
			_animator.Play("dash");

		float longitudDash = 10f + trBaseRuna.localScale.x;
		float destino;
		if (sentido > 0)
			destino = _transform.position.x + longitudDash;
		else
			destino = _transform.position.x - longitudDash;

		haciendoDash = true;
		recargadoDash = false;

		while(haciendoDash)
		{
			if (sentido > 0)
			{
				if (transform.position.x > destino)
					haciendoDash = false;
			}
			else
			{
				if (transform.position.x < destino)
					haciendoDash = false;
			}
			yield return null;
		}

		// Only the stored increment is removed, so speed returns to its pre-dash value.
		speed -= vel;

		if (berserker)
			_animator.Play("correrR");
		else
			_animator.Play("correr");

		banderaMantenerPulsadoZ = false;

		float cdTimer = 0;

		LeftSkillIcon.color = Color.gray;

		while(!recargadoDash)
		{
			cdTimer += Time.deltaTime;
			// Counts down in whole seconds. With a 5 s cooldown, 0.2 s elapsed shows 5 and 4.9 s
			// elapsed shows 1.
			int aux = ((int)(cd - cdTimer)+1);
			LeftSkillCd.text = aux.ToString("0");

			if (cdTimer > cd)
				recargadoDash = true;

			yield return null;
		}

		LeftSkillIcon.color = Color.white;
		LeftSkillCd.text = string.Empty;
	}

	/// <summary>
	/// With no power-up held, this hits up to 5 targets in front, 1.5 units past alcanceNormal, and
	/// up to 5 behind. With a power-up held, it activates that power-up instead and resets the
	/// icon. Either way, a 5 s cooldown starts.
	/// </summary>
	IEnumerator AtaqueEspecial ()
	{
		bool banderaComboAtaqueEspecial = false;
		float cd = 5f;

		if (powerUp == 0)
		{
			if (berserker)
				_animator.Play("AER");
			else
				_animator.Play("AE");

			Vector3 alcanceDelantero = new Vector3(alcanceNormal.position.x + 1.5f * sentido, alcanceNormal.position.y, alcanceNormal.position.z);
			Atacar(1, 5, alcanceDelantero);
			if (banderaCombo)
				banderaComboAtaqueEspecial = true;

			Atacar(1, 5, alcanceNormalTrasero.position);
			if (banderaCombo)
				banderaComboAtaqueEspecial = true;

			// Each Atacar resets banderaCombo, so the two results are OR-ed before a single combo
			// check.
			banderaCombo = banderaComboAtaqueEspecial;
			ComprobarCombo(banderaCombo);
		}
		else
		{
			powerUpActivador.ActivarPowerUp(powerUp);
			powerUp = 0;
			rightSkillIcon.sprite = skillIcons[0];
		}

		float cdTimer = 0;

		recargadoAtaqueEspecial = false;

		rightSkillIcon.color = Color.gray;

		while(!recargadoAtaqueEspecial)
		{
			cdTimer += Time.deltaTime;
			int aux = ((int)(cd - cdTimer)+1);
			RightSkillCd.text = aux.ToString("0");

			if (cdTimer > cd)
				recargadoAtaqueEspecial = true;

			yield return null;
		}

		rightSkillIcon.color = Color.white;
		RightSkillCd.text = string.Empty;
	}

	/// <summary>
	/// Linecasts from the player to alcance and damages up to maximoDeObjetivosGolpeados colliders
	/// tagged enemigo. Any enemy contact keeps the combo alive and shakes the camera, even a
	/// blocked one, but only hits and kills raise the combo.
	/// </summary>
	void Atacar (float damage, int maximoDeObjetivosGolpeados, Vector3 alcance)
	{
		banderaCombo = false;

		// Only single-target attacks play the hit animation, starting at the current normalized
		// time.
		if (maximoDeObjetivosGolpeados == 1)
		{
			posiAnim = _animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			if (berserker)
				_animator.Play("pegarR", 0, posiAnim);
			else
				_animator.Play("pegar", 0, posiAnim);

			cerrarAnim = true;
		}

		// At most 10 hits are stored. Slots that are not filled have no collider and are skipped.
		RaycastHit2D[] aux = new RaycastHit2D[10];

		int objetivosGolpeados = Physics2D.LinecastNonAlloc(_transform.position, alcance, aux);

		if (objetivosGolpeados > 0)
		{
			for (int i = 0, j = 0; i < aux.Length && j < maximoDeObjetivosGolpeados; i++) 
			{
				if (aux[i].collider && aux[i].collider.CompareTag("enemigo"))
				{
					Collider2D target = aux[i].collider;
					Transform t = target.transform;
					Enemigo en = target.gameObject.GetComponent<Enemigo>();
					int resultado = en.recibirDamage(damage, _transform.position);

					switch (resultado)
					{
						case 0: //bloqueado
							SalirSangre(2, t);
							SonidoEscudo();
						break;

						case 1: //golpe
							SalirSangre(0, t);
							AumentarCombo(1);
							SonidoHit();
						break;

						case 2: //muere
							SalirSangre(1, t);
							AumentarCombo(1);
							ActualizarScorePorMatar(en.reward);
							SonidoHit();
						break;
					}

					if (banderaCombo == false)
						banderaCombo = true;

					cam.meneo();

					j++;
				}
			}
		}

		// While the special is recharged, the combo check is deferred to release. Otherwise a miss
		// resets the combo at once.
		if (recargadoAtaqueEspecial)
			comprobarComboCuandoLevanteElDedo = true;
		else
			ComprobarCombo(banderaCombo);
	}

	public void SonidoEscudo ()
	{
		// Unity's integer Random.Range excludes the upper bound, so shield sounds use hitSFX 3 or
		// 4 and hit sounds use 0 to 2.
		int i = Random.Range(3, 5);
		hitSFX[i].Play();
	}

	public void SonidoHit ()
	{
		int i = Random.Range(0, 3);
		hitSFX[i].Play();
	}

	public void SonidoTasty()
	{
		tastySound.Play();
	}

	public void SalirSangre(int tipo, Transform enemyTransform)
	{
		// tipo selects the blood prefab: Atacar uses 0 for a hit, 1 for a kill and 2 for a block.
		GameObject sangre = Instantiate(tiposDeSangre[tipo], enemyTransform.position, enemyTransform.rotation);
		Transform t = sangre.GetComponent<Transform>();

		// The blood is mirrored to spray away from the player and takes the enemy's scale. It is
		// destroyed after 1 s.
		if (_transform.position.x > enemyTransform.position.x)
			t.localScale = new Vector3(t.localScale.x * Mathf.Abs(enemyTransform.localScale.x) * -1, t.localScale.y * enemyTransform.localScale.y, enemyTransform.localScale.z);
		else
			t.localScale = new Vector3(t.localScale.x * Mathf.Abs(enemyTransform.localScale.x), t.localScale.y * enemyTransform.localScale.y, enemyTransform.localScale.z);
			
		Destroy(sangre, 1f);
	}

	public void ComprobarCombo(bool bandera)
	{
		if (bandera == false)
		{
			combo = 0;
			comboText.text = string.Empty;

			// Records that the combo was lost, which blocks the no-loss achievement on the results
			// screen.
			if (DatosImportantes.hePerdidoElComboAlMenosUnaVez == false)
				DatosImportantes.hePerdidoElComboAlMenosUnaVez = true;
		}
	}

	public void AumentarCombo(int hits)
	{
		combo += hits;

		if (combo > DatosImportantes.comboMax) {
			DatosImportantes.comboMax = combo;
		}


		comboText.text = "X" + combo;
		Transform t = comboText.transform;
		t.localRotation = Quaternion.Euler(t.localRotation.x, t.localRotation.y, 20f - Random.Range(0f, 40f));

		// Every tenth combo shows tasty text number combo/10. For example, combo 30 shows
		// tastys[2].
		if (combo > 0 && combo % 10 == 0)
			StartCoroutine(MostradorOcultadorTastyText((int) (combo * 0.1f)));
	}

	IEnumerator MostradorOcultadorTastyText(int i)
	{
		// The value is capped at 10, so tastys needs at least 10 entries; combo 120 shows
		// tastys[9].
		if (i > 10)
			i = 10;

		tastyText.gameObject.SetActive(true);
		tastySangre.enabled = true;

		SonidoTasty();

		tastyText.text = tastys[i - 1];

		Transform t = tastyText.transform;

		t.localRotation = Quaternion.Euler(t.localRotation.x, t.localRotation.y, 20f - Random.Range(0f, 40f));

		switch(i)
		{
			case 5:
			// Reaching combo 50 unlocks achievement 12 only if every power-up usage count is zero.
			bool ningunPowerUpUsado = true;

			int auxIndex = 0;

			while (auxIndex < DatosImportantes.powerUpsUsados.Length)
			{
				if (DatosImportantes.powerUpsUsados[auxIndex] != 0)
					ningunPowerUpUsado = false;
				
				auxIndex++;
			}

			if (ningunPowerUpUsado)
				CylaLio.SocialFeatures.unlockAchievement (12);

			break;
			case 7:
				CylaLio.SocialFeatures.unlockAchievement (5);
			break;
			case 8:
				CylaLio.SocialFeatures.unlockAchievement (6);
			break;
			case 9:
				CylaLio.SocialFeatures.unlockAchievement (7);
			break;
			case 10:
				CylaLio.SocialFeatures.unlockAchievement (8);
			break;
		}

		yield return new WaitForSeconds (2);

		tastyText.gameObject.SetActive(false);
		tastySangre.enabled = false;
	}

	public void ActualizarScorePorMatar(float reward)
	{
		// The combo already includes this kill. Example: reward 10, combo 4 and berserker 1.5 give
		// 60, truncated to an int.
		DatosImportantes.scoreActual += (int)(reward * combo * bonusScore);

		scoreActualText.text = DatosImportantes.scoreActual.ToString();
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.CompareTag("powerUp"))
		{
			PowerUp powy = other.gameObject.GetComponent<PowerUp>();			
			PickUpPowerUp(powy);
		}
	}

	/// <summary>
	/// Auto power-ups fire at once. Other power-ups replace the held one and make the special
	/// available right away. The pickup is destroyed either way.
	/// </summary>
	void PickUpPowerUp(PowerUp powy)
	{
		if (powy.auto)
		{
			powerUpActivador.ActivarPowerUp(powy.id);
		}
		else
		{
			powerUpSFX.Play();
			powerUp = powy.id;
			rightSkillIcon.sprite = skillIcons[powerUp];

			if (recargadoAtaqueEspecial == false)
				recargadoAtaqueEspecial = true;
		}

		Destroy(powy.gameObject);
	}

	public void Frozen ()
	{
		if (mePuedoVolverACongelar)
			StartCoroutine(DoYouWantToBuildAsnowman());
	}

	/// <summary>
	/// Freezes the player for 1.5 s of game time. It cancels the dash, the hold states and any
	/// armed special, and resets the combo. The frozen animation is reasserted if something
	/// replaces it. Afterwards the player runs from posiAnim, and a further 1 s passes before
	/// another freeze can start.
	/// </summary>
	IEnumerator DoYouWantToBuildAsnowman ()
	{
		mePuedoVolverACongelar = false;
		congelado = true;

		FresquearSFX.Play();

		if (haciendoDash)
			haciendoDash = false;

		_animator.Play("congelado");
		banderaMantenerPulsadoZ = false;
		banderaMantenerPulsadoM = false;

		if (hacerAtaqueEspecial)
		{
			hacerAtaqueEspecial = false;
			rightSkillAnimator.SetBool("Blink",false);
		}

		ComprobarCombo(false);
	
		var endTime = Time.time + 1.5f;

		while (Time.time < endTime) 
		{
			if (!_animator.GetCurrentAnimatorStateInfo(0).IsName("congelado"))
				_animator.Play("congelado");

			yield return null;
		}
		
		congelado = false;

		if (berserker)
			_animator.Play("correrR", 0, posiAnim);
		else
			_animator.Play("correr", 0, posiAnim);

		yield return new WaitForSeconds(1);

		mePuedoVolverACongelar = true;
	}

	/// <summary>
	/// Switches each normal animation to its R variant, or back, at the same normalized time, and
	/// sets the score multiplier to 1.5 or 1.
	/// </summary>
	public void GestionarBerserker (bool nv)
	{
		berserker = nv;

		if (berserker)
		{
			bonusScore = 1.5f;

			if (_animator.GetCurrentAnimatorStateInfo(0).IsName("correr"))
			{
				posiAnim = _animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
				_animator.Play("correrR", 0, posiAnim);
			}

			if (_animator.GetCurrentAnimatorStateInfo(0).IsName("pegar"))
			{
				posiAnim = _animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
				_animator.Play("pegarR", 0, posiAnim);
			}

			if (_animator.GetCurrentAnimatorStateInfo(0).IsName("dash"))
			{
				posiAnim = _animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
				_animator.Play("dashR", 0, posiAnim);
			}

			if (_animator.GetCurrentAnimatorStateInfo(0).IsName("AE"))
			{
				posiAnim = _animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
				_animator.Play("AER", 0, posiAnim);
			}
		}
		else
		{
			bonusScore = 1;

			if (_animator.GetCurrentAnimatorStateInfo(0).IsName("correrR"))
			{
				posiAnim = _animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
				_animator.Play("correr", 0, posiAnim);
			}

			if (_animator.GetCurrentAnimatorStateInfo(0).IsName("pegarR"))
			{
				posiAnim = _animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
				_animator.Play("pegar", 0, posiAnim);
			}

			if (_animator.GetCurrentAnimatorStateInfo(0).IsName("dashR"))
			{
				posiAnim = _animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
				_animator.Play("dash", 0, posiAnim);
			}

			if (_animator.GetCurrentAnimatorStateInfo(0).IsName("AER"))
			{
				posiAnim = _animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
				_animator.Play("AE", 0, posiAnim);
			}
		}
	}
}
