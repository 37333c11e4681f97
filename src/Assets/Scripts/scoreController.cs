/*
 * Fills the results screen from the run data in DatosImportantes. It formats the time, computes
 * bonus points and the total score, and shows per-enemy and per-power-up counts. After 3 real
 * seconds it shows a rank stamp and unlocks rank achievements.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class scoreController : MonoBehaviour
{
	public Text resultadosPuntosText;
	public Text resultadosComboMaxText;
	public Text resultadosMuertesText;
	public Text resultadosTiempoText;

	public Text resultadosPuntosTotalesText;

	public Text resultadosComboMaxSumaText;
	public Text resultadosMuertesSumaText;
	public Text resultadosTiempoSumaText;

	public Sprite[] rangos;
	public Image sello;

	public Text[] recuentoEnemigosTexts;
	public Text[] recuentoPwUpsTexts;
	
	void Start ()
	{
		resultadosComboMaxText.text = DatosImportantes.comboMax.ToString();
		resultadosMuertesText.text = DatosImportantes.kills.ToString();
		resultadosPuntosText.text = DatosImportantes.scoreActual.ToString();
		resultadosTiempoText.text = DatosImportantes.timer.ToString();

		// Example: a timer of 125.437 becomes 02:05.43.
		string minutes = Mathf.Floor(DatosImportantes.timer / 60).ToString("00");
		string seconds = Mathf.Floor(DatosImportantes.timer % 60).ToString("00");
		string fraction = Mathf.Floor(DatosImportantes.timer * 100 % 100).ToString("00");

		resultadosTiempoText.text = minutes + ":" + seconds + "." + fraction;

		int comboSum = DatosImportantes.comboMax * 10;
		resultadosComboMaxSumaText.text = "+" + comboSum.ToString();

		int muertesSum = DatosImportantes.kills * 5;
		resultadosMuertesSumaText.text = "+" + muertesSum.ToString();

		int tiempoSum = (int) ((DatosImportantes.timer * 5f));
		resultadosTiempoSumaText.text = "+" + tiempoSum.ToString();

		// Example: 3000 points plus combo 20 (200) plus 40 kills (200) plus timer 125.437 (627)
		// gives 4027.
		DatosImportantes.scoreTotal = DatosImportantes.scoreActual + comboSum + muertesSum + tiempoSum;
		resultadosPuntosTotalesText.text = DatosImportantes.scoreTotal.ToString();

		// Each label array needs at least as many entries as the count arrays it displays.
		for (int i = 0; i < DatosImportantes.enemigosMatados.Length; i++)
		{
			recuentoEnemigosTexts[i].text = DatosImportantes.enemigosMatados[i].ToString();
		}

		for (int j = 0; j < DatosImportantes.powerUpsUsados.Length; j++)
		{
			recuentoPwUpsTexts[j].text = DatosImportantes.powerUpsUsados[j].ToString();
		}

		StartCoroutine(EsperadorSellador());
	}

	IEnumerator EsperadorSellador()
	{
		// Uses real time, so the wait lasts 3 s even when the time scale is zero.
		var endTime = Time.realtimeSinceStartup + 3f;
		
		while (Time.realtimeSinceStartup < endTime) 
		{
			yield return 0;
		}

		bool nv = false;
		int puntosPorRango = 1000;
		int index = 0;

		// Rank is the number of whole 1000-point steps in scoreActual, capped at 8. For example,
		// 5400 gives 5, and 9000 or more gives 8, so rangos needs 9 sprites.
		while (index < 8 && !nv)
		{
			if (DatosImportantes.scoreActual >= (index + 1) * puntosPorRango)
				index++;
			else
				nv = true;
		}

		sello.gameObject.SetActive(true);
		sello.sprite = rangos[index];

		// Achievements stack: rank 5 or higher unlocks 1, 6 adds 2, 7 adds 3, and 8 adds 4. Rank 8
		// also adds 14 if the combo was never lost.
		if (index == 8)
		{
			CylaLio.SocialFeatures.unlockAchievement (4);

			if (DatosImportantes.hePerdidoElComboAlMenosUnaVez == false)
				CylaLio.SocialFeatures.unlockAchievement (14);
		}

		if (index >= 7)
			CylaLio.SocialFeatures.unlockAchievement (3);

		if (index >= 6)
			CylaLio.SocialFeatures.unlockAchievement (2);

		if (index >= 5)
			CylaLio.SocialFeatures.unlockAchievement (1);
	}
}
